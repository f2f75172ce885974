/*
 * Bullet that moves along local z at speed_ and lives at most half a second. It stays hidden for
 * its first time_ seconds, and on hitting anything not tagged Player it spawns blood_ and is
 * destroyed.
 */
using UnityEngine;

public class piu_piu : MonoBehaviour {
	
    public float speed_ = 10f;
    public GameObject blood_;
	public float time_ = 0.3f;
	
	void Start()
	{
	renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	time_ -= Time.deltaTime;
	if (time_ < 0)
	renderer.enabled = true;
	
	transform.Translate(0, 0, speed_ * Time.deltaTime);
	Destroy(gameObject, 0.5f);
	}
	
    void OnTriggerEnter (Collider other) {
    if(!other.CompareTag("Player"))
    {
	Instantiate(blood_, transform.position, transform.rotation);
	Destroy(gameObject);
    }
    }
}
