/*
 * Pickup that spins about y at speed_r degrees per second, pinned to a fixed height. When the
 * player enters its trigger it spawns a sound and a text object, then destroys itself without
 * changing the coin total.
 */
using UnityEngine;

public class hot_zomb_dog : MonoBehaviour {
	
	public int speed_r = 50;
	public GameObject sound_;
	public GameObject coint_txt;
	
	void OnTriggerEnter (Collider other) {
    if( other.collider.CompareTag("Player")){
	Instantiate(sound_, transform.position, transform.rotation);
	Instantiate(coint_txt, transform.position, transform.rotation);
	Destroy(gameObject);
    }
    }
   
	// Use this for initialization
	
	void Start () {
	
	}
	
	void Update () {
	
	float set_y = 0.3219986f;
	Vector3 pos_ = transform.position;
	pos_.y = set_y;
	transform.position = pos_;
	transform.Rotate(0, speed_r * Time.deltaTime, 0);
	}
}
