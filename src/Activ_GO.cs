/*
 * Applies materials[index] as the renderer's shared material whenever index differs from its value
 * on the previous frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Activ_GO : MonoBehaviour
{
	public Material[] materials;

	public int index;

	public int old_index;

	public Activ_GO()
	{
	}

	public virtual void Update()
	{
		if (old_index != index)
		{
			renderer.sharedMaterial = materials[index];
		}
		old_index = index;
	}

	public virtual void Main()
	{
	}
}
