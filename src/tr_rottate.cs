/*
 * Sets a random yaw once at start; the int overload gives 1 to 179 degrees.
 */
using UnityEngine;

public class tr_rottate : MonoBehaviour {
	// Use this for initialization
	
	void Start () {
		Vector3 angles_ = transform.eulerAngles;
		angles_.y = Random.Range(1,180);
		transform.eulerAngles = angles_;		
	}
}
