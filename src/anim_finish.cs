/*
 * Spins the object about its z axis every frame while its x and y scale oscillate around 6, driven
 * by one shared sine counter.
 */
using System;
using UnityEngine;

[Serializable]
public class anim_finish : MonoBehaviour
{
	public int speed_rot;

	public float speed_scale;

	public int plust;

	public anim_finish()
	{
		this.speed_rot = 100;
		this.speed_scale = 1f;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Turns speed_rot degrees per second, 100 by default.
		this.transform.Rotate(0, 0, this.speed_rot * Time.deltaTime);
		float baseScale = 6f;

		// plust advances twice per frame, so y samples the next step after x: plust 0 gives x = 6
		// + sin(0) = 6 and y = 6 + sin(1) ≈ 6.84 with speed_scale 1.
		int step = this.plust++;
		Vector3 scale = this.transform.localScale;
		scale.x = baseScale + Mathf.Sin(step * this.speed_scale);
		this.transform.localScale = scale;

		step = this.plust++;
		scale = this.transform.localScale;
		scale.y = baseScale + Mathf.Sin(step * this.speed_scale);
		this.transform.localScale = scale;
	}

	public virtual void Main()
	{
	}
}
