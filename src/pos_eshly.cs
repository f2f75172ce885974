/*
 * Forces the local yaw to 90 degrees every frame.
 */
using UnityEngine;

public class pos_eshly : MonoBehaviour {
	
	void Update () {
		Vector3 angles_ = transform.localEulerAngles;
		angles_.y = 90;
		transform.localEulerAngles = angles_;
	}
}
