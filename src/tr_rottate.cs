/*
 * Sets a random yaw once at start; the int overload gives 1 to 179 degrees.
 */
using UnityEngine;

public class tr_rottate : MonoBehaviour {
	// Use this for initialization
	
	void Start () {
		int rttt = Random.Range(1,180);
		Vector3 angles_ = transform.eulerAngles;
		angles_.y = rttt;
		transform.eulerAngles = angles_;		
	}
}
