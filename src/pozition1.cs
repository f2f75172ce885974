/*
 * Forces the world yaw to 270 degrees every frame, overriding rotation set anywhere else.
 */
using UnityEngine;

public class pozition1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 angles_ = transform.eulerAngles;
		angles_.y = 270;
		transform.eulerAngles = angles_;
	}
}
