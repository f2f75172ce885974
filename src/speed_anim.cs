/*
 * Plays the zombie walk animation at a random speed from 0.3 to 1, chosen once at start.
 */
using UnityEngine;

public class speed_anim : MonoBehaviour {
	
    public float rnd_;
	void Start () 
	{
		rnd_ = Random.Range(0.3f, 1f);	
		
	}
	
	void Update () 
	{
	(animation["zomb@Zomb_wolk_1"] as AnimationState).speed = rnd_;
    }
}
