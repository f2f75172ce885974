/*
 * Plays the attached audio, keeping its volume at the global music volume times balance every
 * frame.
 */
using UnityEngine;

public class musik : MonoBehaviour {

	public float balance = 0.8f;

	void Start () {
	audio.volume = global.music_volume * balance;
	audio.Play();
	}
	
	void Update () {
	audio.volume = global.music_volume * balance;
	}
}
