/*
 * Keeps groupe_ hidden until the player first enters this trigger, then shows it and disables the
 * trigger so this happens once.
 */
using UnityEngine;

public class Res_groupe : MonoBehaviour {
	
 public GameObject groupe_;
 public bool enable_ = false;

	void Start () {
		groupe_.SetActive(false);
	}
	
	
	void Update () {
		
        if (enable_)
	    groupe_.SetActive(true);
	
	}
	
	void OnTriggerEnter (Collider other)
	{
	    if( other.collider.CompareTag("Player")&& enable_ == false){
		enable_ = true;
		collider.enabled = false;
	    }
    }

}
