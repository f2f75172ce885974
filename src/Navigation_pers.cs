/*
 * Empty MonoBehaviour: Start, Update and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Navigation_pers : MonoBehaviour
{
	public Navigation_pers()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
