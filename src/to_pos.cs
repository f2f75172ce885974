/*
 * Follows trget_ horizontally, copying its x and z each frame while keeping this object's own
 * height.
 */
using UnityEngine;

public class to_pos : MonoBehaviour {
	
	public Transform trget_;
	
	void Start () {
	}
	
	void Update () {
		
	Vector3 pos_x = transform.position;
	pos_x.x = trget_.position.x;
	transform.position = pos_x;
	Vector3 pos_z = transform.position;
	pos_z.z = trget_.position.z;
	transform.position = pos_z;
	}
}
