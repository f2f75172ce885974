/*
 * Randomly drives menu animator bools. Every 1 to 4 seconds it clears the bools from the previous
 * roll and draws rnd from 1 to 399. Below 100 sets a, above 100 sets w, and above 300 also sets d;
 * exactly 100 sets none.
 */
using UnityEngine;

public class rnd_menu : MonoBehaviour {

	public int rnd= 0;
	public Animator animator_;
	public  float time_ = 1f;

	void Start () {
	}
	
	void Update () {
		time_ -= Time.deltaTime;
		if (time_ < 0)
		{
			if (rnd < 100)
			animator_.SetBool("a", false);

			if (rnd > 100)
			animator_.SetBool("w", false);
		
			if (rnd > 300)
			animator_.SetBool("d", false);
	
		rnd = Random.Range(1,400);
		time_ = Random.Range(1f, 4f);
		}	
		
		
			if (rnd < 100)
			animator_.SetBool("a", true);

			if (rnd > 100)
			animator_.SetBool("w", true);
		
			if (rnd > 300)
			animator_.SetBool("d", true);	
		
	}
}
