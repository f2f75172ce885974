/*
 * Schedules destruction of this object time_ seconds ahead, called again every frame.
 */
using UnityEngine;

public class Dest : MonoBehaviour {
	
    public float time_ = 1f;
	
	void Update () {
	
    Destroy(gameObject, time_);
	
	}
}
