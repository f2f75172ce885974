/*
 * Fades this renderer's alpha down to 0 while captions run, then back up to 1 after van_muw's
 * counter passes 10, and loads the help level when it is fully opaque.
 */
using UnityEngine;

public class zatemnenie : MonoBehaviour {
	
	public float color_a = 1;
	public bool finish_ = false;
	
	// Update is called once per frame
	void Update () {
	if (van_muw.text_number > 10)
	{
	color_a += 0.5f * Time.deltaTime;
	if (color_a > 1)color_a = 1;
		if (color_a == 1) Application.LoadLevel("help");
	}
	else
	{		
	color_a -= 0.5f * Time.deltaTime;	
	if (color_a < 0)color_a = 0;
	}
		Color color_ = renderer.material.color;
		color_.a = color_a;
		renderer.material.color = color_;
	}
}
