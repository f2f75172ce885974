using System;
using UnityEngine;

[Serializable]
public class aparat_ : Activ_GO
{
	public override void Update()
	{
		base.Update();
		index = 0;
	}
}
