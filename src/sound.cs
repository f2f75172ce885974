/*
 * Plays the attached audio, keeping its volume at the global sound volume every frame.
 */
using UnityEngine;

public class sound : MonoBehaviour {

	void Start () {
		audio.volume = global.sound_volume;
		audio.Play();
	}
	
	void Update () {
		audio.volume = global.sound_volume;
	}
}
