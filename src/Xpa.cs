/*
 * Floating XP label that rises 1.5 units per second and is destroyed within five seconds. It is
 * drawn as "+damag_o XPa" centred on its screen point.
 */
using UnityEngine;

public class Xpa : MonoBehaviour 
{
	public Vector3 screenPosition;
	public Vector3 cameraRelative;  
	public GUIStyle damag_text_st;
	public int damag_o = 0;
	
	
	void Start () {
	
	}
	void Update () {
    Destroy(gameObject, 5);
	transform.Translate(0, 1.5f * Time.deltaTime, 0, Space.World);
	}
	
	void OnGUI ()
	{

	    screenPosition = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		
	    cameraRelative = Camera.main.transform.InverseTransformPoint(transform.position);
	   	
		// Only points in front of the camera, with positive camera-space z, are drawn. GUI y runs
		// from the top, hence Screen.height minus the screen y.
		if (cameraRelative.z > 0)
	   	GUI.Label(
		           new Rect(screenPosition.x - 50, Screen.height - screenPosition.y, 100, 20),
		           "+" + damag_o + " XPa",
		           damag_text_st);
 	}
}
