/*
 * Coin that spins at a fixed height. When the player touches it, it adds 50 to global.coint,
 * spawns a sound and a floating text object, then destroys itself.
 */
using UnityEngine;

public class coin : MonoBehaviour {
	
	public int speed_r= 50;
	public GameObject coint_txt;
	public GameObject sound_;
	
	void OnTriggerEnter (Collider other) {
    if( other.collider.CompareTag("Player")){
	global.coint += 50;
	Instantiate(sound_, transform.position, transform.rotation);
	Instantiate(coint_txt, transform.position, transform.rotation);
	Destroy(gameObject);
    }
    }
   
	// Use this for initialization
	
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	
	void Update () {
	
	float set_y = 0.3219986f;
	Vector3 pos_ = transform.position;
	pos_.y = set_y;
	transform.position = pos_;
	transform.Rotate(0, speed_r * Time.deltaTime, 0);

	}
}
