/*
 * Floating damage label drawn as "-damag_o", rising 3 units per second and destroyed within five
 * seconds.
 */
using UnityEngine;

public class damag_piu : MonoBehaviour 
{
	public Vector3 screenPosition;
	public Vector3 cameraRelative;  
	public GUIStyle damag_text_st;
	public int damag_o = 0;
	
	
	void Start () {
	
	}
	void Update () {
    Destroy(gameObject, 5);
	transform.Translate(0, 3 * Time.deltaTime, 0, Space.World);
	}
	
	void OnGUI ()
	{

	    screenPosition = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		
	    cameraRelative = Camera.main.transform.InverseTransformPoint(transform.position);
	   	
		// Drawn only when the point lies in front of the camera; y is flipped for GUI coordinates.
		if (cameraRelative.z > 0)
	   	GUI.Label(
		           new Rect(screenPosition.x - 50, Screen.height - screenPosition.y, 100, 20),
		           "-" + damag_o,
		           damag_text_st);
 	}
}
