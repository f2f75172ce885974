/*
 * Moves the intro vehicle and steps through ten captions. A trigger sets start_, and the vehicle
 * then slides along x until it passes zero. After that its x follows a slow sine while the shared
 * static counter moves on every time_period seconds, showing the matching caption. Once the
 * counter passes 10 the vehicle creeps on, and zatemnenie reads the same counter to fade out.
 * Height and roll get a small random jitter every frame.
 */
using UnityEngine;

public class van_muw : MonoBehaviour {
	
	public float amplituda = 1;
	public float corect_rnd = 0.01f;
	public bool start_ = false;
	public bool start_play = false;
	public bool text_play = false;
	public float speed_ = 5;
	public int plust = 1;
	public GameObject text_1;
	public GameObject text_2;
	public GameObject text_3;
	public GameObject text_4;
	public GameObject text_5;
	public GameObject text_6;
	public GameObject text_7;
	public GameObject text_8;
	public GameObject text_9;
	public GameObject text_10;
	[System.NonSerialized]
	public static int text_number = 1;
	public float time_save = 0;
	public float time_period = 5f;
	
	public GUIStyle Text_;
	
	void Update () {
		
		if (Input.anyKey) Application.LoadLevel("help");
		
		// Hide every caption first, so at most the one matching text_number stays visible this
		// frame.
		text_1.SetActive(false);
		text_2.SetActive(false);
		text_3.SetActive(false);
		text_4.SetActive(false);
		text_5.SetActive(false);
		text_6.SetActive(false);
		text_7.SetActive(false);
		text_8.SetActive(false);		
		text_9.SetActive(false);
		text_10.SetActive(false);
		if (start_)
		transform.Translate(speed_ * Time.deltaTime, 0, 0);
		if (transform.position.x > 0)
		start_play = true;
		
		if (start_play && text_number <= 10)
		{
		Vector3 pos_ = transform.position;
		// plust counts frames, so the phase grows by 0.001 per frame: at frame 1000, x is
		// amplituda * sin(1), about 0.84 * amplituda.
		pos_.x = amplituda * Mathf.Sin(plust++ * 0.001f);
		transform.position = pos_;
		}
		
		if (start_play && text_number > 10)  transform.Translate(0.01f * Time.deltaTime, 0, 0);
		
		Vector3 local_pos = transform.localPosition;
		// The int overload excludes its upper bound, so this is -1 or 0, giving a height of
		// -corect_rnd or 0.
		local_pos.y = corect_rnd * Random.Range(-1, 1);
		transform.localPosition = local_pos;
		Vector3 local_angles = transform.localEulerAngles;
		local_angles.z = Random.Range(-1, 1);
		transform.localEulerAngles = local_angles;
		
		if (transform.position.x > -0.1f)		
		text_play = true;
		
		if (text_play)
		{
			// Strict comparison, so with time_period 5 the counter steps once time_save exceeds
			// five seconds.
			if (time_period < time_save)
			{
			text_number ++;
			time_save = 0;
			}
		time_save += Time.deltaTime;
		
		if (text_number == 1 )
		{
		text_1.SetActive(true);
		}
		
		if (text_number == 2 )
		{
		text_2.SetActive(true);
		}
		
		if (text_number == 3 )
		{
		text_3.SetActive(true);
		}
		
		if (text_number == 4 )
		{
		text_4.SetActive(true);
		}
		
		if (text_number == 5 )
		{
		text_5.SetActive(true);
		}
		
		if (text_number == 6 )
		{
		text_6.SetActive(true);
		}
		
		if (text_number == 7)
		{
		text_7.SetActive(true);
		}
		
		if (text_number == 8 )
		{
		text_8.SetActive(true);
		}
		
		if (text_number == 9 )
		{
		text_9.SetActive(true);
		}
		
		if (text_number == 10 )
		{
		text_10.SetActive(true);
		}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		start_ = true;
	}
		
	void OnGUI()
	{
	GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height - 50, 100, 20), "to Skip press any key", Text_);	
	}
	
}
