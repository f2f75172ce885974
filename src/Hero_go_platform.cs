/*
 * Drives the active hero. While its herro_on equals @global.hero_activ, W, S, A and D move it
 * along its own forward and right axes at speed units per second, and each frame it turns toward
 * the point that the mouse ray hits.
 */
using System;
using UnityEngine;

[Serializable]
public class Hero_go_platform : MonoBehaviour
{
	public int herro_on;

	public float speed;

	public Transform hero_point;

	public Hero_go_platform()
	{
		herro_on = 1;
		speed = 5f;
	}

	public virtual void Update()
	{
		if (herro_on == @global.hero_activ)
		{
			if (Input.GetKey(KeyCode.W))
			{
				transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
			}
			if (Input.GetKey(KeyCode.S))
			{
				transform.Translate(0, 0, -speed * Time.deltaTime, Space.Self);
			}
			if (Input.GetKey(KeyCode.A))
			{
				transform.Translate((0 - speed) * Time.deltaTime, 0, 0, Space.Self);
			}
			if (Input.GetKey(KeyCode.D))
			{
				transform.Translate(speed * Time.deltaTime, 0, 0, Space.Self);
			}
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitInfo;
			if (Physics.Raycast(ray, out hitInfo))
			{
				hero_point.position = hitInfo.point;
				if (hitInfo.collider.CompareTag("terra"))
				{
					hero_point.position = hitInfo.point;
				}
			}
			// Turning happens only when the cursor point is more than 1 unit away. Pitch and roll
			// are then zeroed, so the hero stays upright and only yaws.
			if (!(Vector3.Distance(hero_point.position, transform.position) <= 1))
			{
				transform.LookAt(hero_point);
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.x = 0;
				transform.eulerAngles = eulerAngles;
				Vector3 eulerAngles2 = transform.eulerAngles;
				eulerAngles2.z = 0;
				transform.eulerAngles = eulerAngles2;
			}
		}
	}

	public virtual void Main()
	{
	}
}
