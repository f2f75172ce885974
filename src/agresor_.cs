using System;
using UnityEngine;

[Serializable]
public class agresor_ : MonoBehaviour
{
	public int hp_;

	public Material[] materials;

	public int index;

	public int old_index;

	public agresor_()
	{
		hp_ = 100;
	}

	public virtual void Update()
	{
		if (old_index != index)
		{
			renderer.sharedMaterial = materials[index];
		}
		old_index = index;
		index = 0;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject other_object = other.collider.gameObject;
		if (other_object.name == "____piu_piu(Clone)")
		{
			hp_ -= UnityEngine.Random.Range(2, 5);
		}
		if (other_object.name == "plasm_piu_piu(Clone)")
		{
			hp_ -= UnityEngine.Random.Range(7, 15);
		}
		if (other_object.name == "Ye_piu_piu(Clone)")
		{
			hp_ -= UnityEngine.Random.Range(4, 9);
		}
		if (hp_ <= 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
