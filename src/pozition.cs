/*
 * Pins the object to a fixed local position every frame, undoing any other movement.
 */
using UnityEngine;

public class pozition : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
		transform.localPosition = new Vector3(0,-0.1235351f, 0);

	
	}
}
