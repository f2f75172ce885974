/*
 * Zombie spawn point. Once any of the three heroes comes within distance, it spawns a rise effect
 * and a ground object. After time_ seconds it activates one of its two zombies, destroys the
 * other, and removes this component.
 */
using UnityEngine;

public class res_mob : MonoBehaviour {
	
	public GameObject zomb_1;
	public GameObject zomb_2;
	public GameObject effect_res;
	
	public Transform hero_1;
	public Transform hero_2;
	public Transform hero_3;
	
	public Transform res_dr;	

	public bool out_ = true;
	public float time_ = 0.5f;
	public float distance;
	public bool start_ = false;

	void Start () 
	{
	zomb_1.SetActive(false);
	zomb_2.SetActive(false);
	// Int overload, so the trigger distance is 5, 6 or 7 units.
	distance = Random.Range(5, 8);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	if (Vector3.Distance(hero_1.position,transform.position)<distance)
	start_ = true;
	
	if (Vector3.Distance(hero_2.position,transform.position)<distance)
	start_ = true;
	
	if (Vector3.Distance(hero_3.position,transform.position)<distance)
	start_ = true;
	
	if(start_ ==true)
	{	
	if (out_ == true)
	Instantiate(effect_res, new Vector3(transform.position.x,0.5f,transform.position.z), transform.rotation);

	if (out_ == true)
	Instantiate(res_dr, new Vector3(transform.position.x,0.03f,transform.position.z), transform.rotation);

	// Cleared after the first triggered frame, so the effect and ground object are spawned only
	// once.
	out_ = false;
	time_ -= Time.deltaTime;

	if (time_ < 0)
		{
			// Random.Range(1,3) returns 1 or 2, giving each zombie an even chance.
			if (Random.Range(1,3) <= 1)
			{
			zomb_1.SetActive(true);
			Destroy(zomb_2);
			Destroy(this);
			}
			else
			{
			zomb_2.SetActive(true);
			Destroy(zomb_1);
			Destroy(this);
			}	
		}
	}

	}
}
