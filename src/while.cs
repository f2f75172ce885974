/*
 * Spins the object about local z. well accumulates speed_ degrees per second, so at 50 it reaches
 * 100 after two seconds.
 */
using UnityEngine;

public class @while : MonoBehaviour {
	
	public int speed_ = 50;
	public float well;
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
	float set_z = well += speed_ * Time.deltaTime;
	Vector3 angles_ = transform.localEulerAngles;
	angles_.z = set_z;
	transform.localEulerAngles = angles_;	

	}
}
