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
		int rr = 270;
		Vector3 angles_ = transform.eulerAngles;
		angles_.y = rr ;
		transform.eulerAngles = angles_;
	}
}
