/*
 * Floating text label showing damag_o as is, rising 2 units per second and destroyed within five
 * seconds.
 */
using UnityEngine;

public class d : MonoBehaviour {
	
	public Vector3 screenPosition;
	public Vector3 cameraRelative;  
	public GUIStyle damag_text_st;
	public string damag_o = "";
	
	
	void Start () {
	
	}
	void Update () {
    Destroy(gameObject, 5);
	transform.Translate(0, 2 * Time.deltaTime, 0, Space.World);
	}
	
	void OnGUI ()
	{

	    screenPosition = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		
	    cameraRelative = Camera.main.transform.InverseTransformPoint(transform.position);
	   	
		// Skips points behind the camera. The y is flipped because GUI coordinates start at the
		// top.
		if (cameraRelative.z > 0)
	   	GUI.Label(
		           new Rect(screenPosition.x - 50, Screen.height - screenPosition.y, 100, 20),
		           "" + damag_o,
		           damag_text_st);
 	}
}
