/*
 * Checks each frame and enables exit_ once boss_ no longer carries the "agresor" tag.
 */
using UnityEngine;

[System.Serializable]
public class mizzion : MonoBehaviour {
	public GameObject boss_;
	public GameObject exit_;
	
	public void Start () {
	}
	
	public void Update () {
	
		if(!boss_.CompareTag("agresor"))
		{
			exit_.active = true;
			// Removing only this component stops the check from running again.
			Destroy(this);
		}
	}
}
