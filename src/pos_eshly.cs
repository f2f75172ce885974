/*
 * Forces the local yaw to 90 degrees every frame.
 */
using UnityEngine;

public class pos_eshly : MonoBehaviour {
	
	void Update () {
		int rr = 90;
		Vector3 angles_ = transform.localEulerAngles;
		angles_.y = rr ;
		transform.localEulerAngles = angles_;
	}
}
