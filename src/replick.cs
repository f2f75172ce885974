/*
 * Zombie speech cycle in which the object always faces the main camera. start_replick switches
 * between a silent wait and a display phase. When the wait ends it picks a random line and sound,
 * spawns the sound, and shows the line for 1.5 to 2.5 seconds, then waits 7.5 to 25 seconds.
 * Because start_replick starts true, the first five seconds run the display phase.
 */
using UnityEngine;

public class replick : MonoBehaviour {
	
	public Transform target; 
	public GameObject rep_1;
	public GameObject rep_2;
	public GameObject rep_3;
	public GameObject rep_4;
	public GameObject rep_5;
	public GameObject rep_6;
	public GameObject rep_7;
	public GameObject rep_8;
	public GameObject rep_9;
	public GameObject rep_10;
	public GameObject sound_zombie1;
	public GameObject sound_zombie2;
	public GameObject sound_zombie3;
	
	public int sound_rnd = 0;
	public int rnd_replick = 0;
	public float time_new = 5f;
	public float time_ = 5f;
	public bool start_replick = true;
	
	
	void Start ()
	{
        target = GameObject.Find("Main Camera").transform;	 
		time_new = Random.Range(0f, 5.5f);	
		
		rep_1.SetActive(false);
		rep_2.SetActive(false);
		rep_3.SetActive(false);
		rep_4.SetActive(false);
		rep_5.SetActive(false);
		rep_6.SetActive(false);
		rep_7.SetActive(false);
		rep_8.SetActive(false);		
		rep_9.SetActive(false);
		rep_10.SetActive(false);
	}
	
    void Update () 
    {
	transform.LookAt(target);
	
		if (start_replick == false)
		{
		time_new -= Time.deltaTime;

		
		if (time_new < 0)
		{
		// The int overload excludes 11, giving 1 to 10: one of the ten lines.
		rnd_replick = Random.Range(1, 11);		
		time_ = Random.Range(1.5f, 2.5f);
		start_replick = true;
		
		// Gives 1, 2 or 3, each selecting one of the three zombie sounds.
		sound_rnd = Random.Range(1, 4);
		if (sound_rnd == 1)
		Instantiate(sound_zombie1, transform.position, transform.rotation);
		
		if (sound_rnd == 2)
		Instantiate(sound_zombie2, transform.position, transform.rotation);

		if (sound_rnd > 2)
		Instantiate(sound_zombie3, transform.position, transform.rotation);
		}
		
		// Hiding every line on each waiting frame clears whichever line the last display phase
		// showed.
		rep_1.SetActive(false);
		rep_2.SetActive(false);
		rep_3.SetActive(false);
		rep_4.SetActive(false);
		rep_5.SetActive(false);
		rep_6.SetActive(false);
		rep_7.SetActive(false);
		rep_8.SetActive(false);		
		rep_9.SetActive(false);
		rep_10.SetActive(false);
		}
		
		
		else
		{
		time_ -= Time.deltaTime;
			if (time_ <= 0)
			{
				// New silent wait before the next line.
				time_new = Random.Range(7.5f, 25);

				start_replick = false;
			}
			
			else
			{
			if (rnd_replick == 1)
			rep_1.SetActive(true);

			if (rnd_replick == 2)
			rep_2.SetActive(true);
		
			if (rnd_replick == 3)
			rep_3.SetActive(true);
		
			if (rnd_replick == 4)
			rep_4.SetActive(true);

			if (rnd_replick == 5)
			rep_5.SetActive(true);
		
			if (rnd_replick == 6)
			rep_6.SetActive(true);
		
			if (rnd_replick == 7)
			rep_7.SetActive(true);

			if (rnd_replick == 8)
			rep_8.SetActive(true);
		
			if (rnd_replick == 9)
			rep_9.SetActive(true);
		
			if (rnd_replick == 10)
			rep_10.SetActive(true);
			}
		}
	
	}
}
