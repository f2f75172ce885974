/*
 * Enemy controller. Each frame it picks the nearest living hero within porog_see, chases it with a
 * NavMeshAgent, and plays the run, attack or idle animation. Projectile triggers lower hp_ and
 * spawn a floating damage number. When hp_ reaches 0 it plays one of two death animations, drops
 * random loot, adds point_die to @global.point and counts the kill. Bosses spread several loot
 * drops over successive frames and draw an overhead health bar.
 */
using System;
using UnityEngine;

[Serializable]
public class agresor : MonoBehaviour
{
	public GameObject damag_piu_d;

	public Transform XPa;

	public Transform damag_;

	public int hp_;

	public int hp_max;

	public int Random_loot;

	public Transform coint;

	public Transform HZ_dog;

	public Transform gum_;

	public Transform ammo_9mm;

	public Transform ammo_775;

	public Transform ammo_plasma;

	public int damag_out;

	public GameObject clone;

	public string name_;

	public Material[] materials;

	public int index;

	public int old_index;

	public GameObject _vrag_mat;

	public Animator animator_;

	public Transform _hero_1;

	public Transform _hero_2;

	public Transform _hero_3;

	public float dist_1;

	public float dist_2;

	public float dist_3;

	public float porog_see;

	public int random_die;

	public Transform _target;

	public NavMeshAgent _agent;

	public bool stop_;

	public GameObject replic_;

	public int tex_rnd;

	public Texture texture;

	public Texture texture_1;

	public Texture texture_2;

	public Texture texture_3;

	public Texture texture_4;

	public GameObject kulak_left;

	public GameObject kulak_right;

	public int point_die;

	public bool boss_act;

	public int schet_boss;

	public Vector3 screenPosition;

	public Vector3 cameraRelative;

	public Texture2D chehol_;

	public Texture2D red_line;

	public Transform _blood_green;

	public GameObject paket;

	public agresor()
	{
		hp_ = 100;
		hp_max = 100;
		porog_see = 7f;
		stop_ = true;
		point_die = 5;
		schet_boss = 5;
	}

	public virtual void Start()
	{
		// Random.Range(1, 3) on ints yields 1 or 2, so a non-boss enemy hides paket half the time.
		if (UnityEngine.Random.Range(1, 3) > 1 && !boss_act)
		{
			paket.SetActive(false);
		}
		// hp_max takes the starting hp_ set in the inspector; the boss health bar divides by it.
		hp_max = hp_;
		_hero_1 = GameObject.Find("Capsule1").transform;
		_hero_2 = GameObject.Find("Capsule2").transform;
		_hero_3 = GameObject.Find("Capsule3").transform;
		// The integer range 1 to 4 picks one of four textures, which is set on this renderer's own
		// material instance rather than the shared one.
		tex_rnd = UnityEngine.Random.Range(1, 5);
		if (tex_rnd == 1)
		{
			texture = texture_1;
		}
		if (tex_rnd == 2)
		{
			texture = texture_2;
		}
		if (tex_rnd == 3)
		{
			texture = texture_3;
		}
		if (tex_rnd == 4)
		{
			texture = texture_4;
		}
		_vrag_mat.renderer.material.mainTexture = texture;
	}

	public virtual void Update()
	{
		// Pins the enemy to height 0 every frame.
		Vector3 position = transform.position;
		position.y = 0;
		transform.position = position;
		if (hp_ < 0)
		{
			hp_ = 0;
		}
		if (hp_ <= 0)
		{
			// stop_ keeps death handling running until it is set false. A normal enemy finishes in
			// one frame, while a boss repeats this block and re-rolls Random_loot each time.
			if (stop_)
			{
				gameObject.tag = "Dead";
				collider.enabled = false;
				_agent.enabled = false;
				random_die = UnityEngine.Random.Range(1, 3);
				Random_loot = UnityEngine.Random.Range(1, 101);
				animator_.SetBool("Idle", false);
				if (random_die == 1)
				{
					animator_.SetBool("die1", true);
				}
				if (random_die == 2)
				{
					animator_.SetBool("die2", true);
				}
				animator_.SetBool("run", false);
				animator_.SetBool("atake", false);
				if (!boss_act)
				{
					UnityEngine.Object.Instantiate(_blood_green, transform.position, transform.rotation);
					// Loot drops 90% of the time (11 to 100 out of 1 to 100). Random_loot then
					// picks by band: 15–49 coint, 50–54 HZ_dog, 55–69 gum_, 70–84 ammo_9mm, 85–89
					// ammo_775, 90–99 ammo_plasma; 1–14 and 100 drop nothing.
					if (UnityEngine.Random.Range(1, 101) > 10)
					{
						if (Random_loot >= 15 && Random_loot < 50)
						{
							UnityEngine.Object.Instantiate(coint, transform.position, transform.rotation);
						}
						if (Random_loot >= 50 && Random_loot < 55)
						{
							UnityEngine.Object.Instantiate(HZ_dog, transform.position, transform.rotation);
						}
						if (Random_loot >= 55 && Random_loot < 70)
						{
							UnityEngine.Object.Instantiate(gum_, transform.position, transform.rotation);
						}
						if (Random_loot >= 70 && Random_loot < 85)
						{
							UnityEngine.Object.Instantiate(ammo_9mm, transform.position, transform.rotation);
						}
						if (Random_loot >= 85 && Random_loot < 90)
						{
							UnityEngine.Object.Instantiate(ammo_775, transform.position, transform.rotation);
						}
						if (Random_loot >= 90 && Random_loot < 100)
						{
							UnityEngine.Object.Instantiate(ammo_plasma, transform.position, transform.rotation);
						}
					}
					@global.point += point_die;
					UnityEngine.Object.Instantiate(XPa, damag_.transform.position, damag_.transform.rotation);
					stop_ = false;
				}
				else if (schet_boss != 0)
				{
					// With the default schet_boss of 5, a dead boss makes five loot rolls over
					// five frames, each scattered up to 1.5 units in x and z. Only on the sixth
					// frame does it take the branch below, which awards points and ends death
					// handling.
					schet_boss--;
					if (UnityEngine.Random.Range(1, 101) > 10)
					{
						if (Random_loot >= 15 && Random_loot < 50)
						{
							UnityEngine.Object.Instantiate(coint, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
						if (Random_loot >= 50 && Random_loot < 55)
						{
							UnityEngine.Object.Instantiate(HZ_dog, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
						if (Random_loot >= 55 && Random_loot < 70)
						{
							UnityEngine.Object.Instantiate(gum_, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
						if (Random_loot >= 70 && Random_loot < 85)
						{
							UnityEngine.Object.Instantiate(ammo_9mm, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
						if (Random_loot >= 85 && Random_loot < 90)
						{
							UnityEngine.Object.Instantiate(ammo_775, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
						if (Random_loot >= 90 && Random_loot < 100)
						{
							UnityEngine.Object.Instantiate(ammo_plasma, new Vector3(transform.position.x + UnityEngine.Random.Range(-1.5f, 1.5f), transform.position.y, transform.position.z + UnityEngine.Random.Range(-1.5f, 1.5f)), transform.rotation);
						}
					}
				}
				else
				{
					UnityEngine.Object.Instantiate(_blood_green, transform.position, transform.rotation);
					@global.point += point_die;
					UnityEngine.Object.Instantiate(XPa, damag_.transform.position, damag_.transform.rotation);
					stop_ = false;
				}
				// The kill is counted once, on the frame stop_ turns false.
				if (!stop_)
				{
					@global.total_kill_zomb++;
				}
			}
			// These run on every frame while the enemy is dead: the attack and speech objects are
			// removed and the body is scheduled for destruction after 60 seconds.
			Destroy(replic_);
			Destroy(kulak_left);
			Destroy(kulak_right);
			UnityEngine.Object.Destroy(gameObject, 60);
		}
		else
		{
			dist_1 = Vector3.Distance(_hero_1.position, transform.position);
			dist_2 = Vector3.Distance(_hero_2.position, transform.position);
			dist_3 = Vector3.Distance(_hero_3.position, transform.position);
			// Heroes not tagged Player get distance 1000, so any nearer tagged hero beats them and
			// they fail the default porog_see test of 7.
			if (_hero_1.tag != "Player")
			{
				dist_1 = 1000;
			}
			if (_hero_2.tag != "Player")
			{
				dist_2 = 1000;
			}
			if (_hero_3.tag != "Player")
			{
				dist_3 = 1000;
			}
			// A hero becomes the target only when it is strictly nearer than porog_see and nearer
			// than both others; for distances 3, 5 and 8, hero 1 wins. On an exact tie none of the
			// three ifs fire and the previous target stays.
			if (!(dist_1 >= porog_see) && !(dist_1 >= dist_2) && !(dist_1 >= dist_3))
			{
				_target = _hero_1;
			}
			if (!(dist_2 >= porog_see) && !(dist_2 >= dist_1) && !(dist_2 >= dist_3))
			{
				_target = _hero_2;
			}
			if (!(dist_3 >= porog_see) && !(dist_3 >= dist_2) && !(dist_3 >= dist_1))
			{
				_target = _hero_3;
			}
			// Clears the target only when all three heroes are beyond porog_see.
			if (!(dist_1 <= porog_see) && !(dist_2 <= porog_see) && !(dist_3 <= porog_see))
			{
				_target = null;
			}
			if (_target)
			{
				_agent.SetDestination(_target.position);
				// Within 0.99 units the enemy faces the target on the level and attacks; otherwise
				// it runs while the agent paths toward the target.
				if (!(Vector3.Distance(_target.position, transform.position) >= 0.99f))
				{
					transform.LookAt(_target);
					Vector3 eulerAngles = transform.eulerAngles;
					eulerAngles.x = 0;
					transform.eulerAngles = eulerAngles;
					Vector3 eulerAngles2 = transform.eulerAngles;
					eulerAngles2.z = 0;
					transform.eulerAngles = eulerAngles2;
					animator_.SetBool("Idle", false);
					animator_.SetBool("die1", false);
					animator_.SetBool("die2", false);
					animator_.SetBool("run", false);
					animator_.SetBool("atake", true);
				}
				else
				{
					animator_.SetBool("Idle", false);
					animator_.SetBool("die1", false);
					animator_.SetBool("die2", false);
					animator_.SetBool("run", true);
					animator_.SetBool("atake", false);
				}
			}
			else
			{
				animator_.SetBool("Idle", true);
				animator_.SetBool("die1", false);
				animator_.SetBool("die2", false);
				animator_.SetBool("run", false);
				animator_.SetBool("atake", false);
			}
		}
		// index must be set again each frame to hold. Set to 1, the next Update shows materials[1]
		// and resets index to 0, and the one after restores materials[0]. A dead enemy always
		// shows materials[0].
		if (hp_ > 0)
		{
			if (old_index != index)
			{
				_vrag_mat.renderer.sharedMaterial = materials[index];
			}
			old_index = index;
			index = 0;
		}
		else
		{
			_vrag_mat.renderer.sharedMaterial = materials[0];
		}
	}

	/// <summary>
	/// Boss health bar, drawn only while the boss is in front of the camera.
	/// </summary>
	public virtual void OnGUI()
	{
		if (hp_ > 0 && boss_act)
		{
			screenPosition = Camera.main.WorldToScreenPoint(damag_.transform.position);
			cameraRelative = Camera.main.transform.InverseTransformPoint(transform.position);
			if (!(cameraRelative.z <= 0))
			{
				// Width uses integer division: hp_ 50 of hp_max 200 gives 98*50/200 = 24 pixels.
				// The frame texture is drawn after the bar, so it lies on top of the red line.
				GUI.DrawTexture(new Rect(screenPosition.x - 49, Screen.height - screenPosition.y + 1, 98 * hp_ / hp_max, 8f), red_line);
				GUI.DrawTexture(new Rect(screenPosition.x - 50, Screen.height - screenPosition.y, 100f, 10f), chehol_);
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		GameObject other_object = other.collider.gameObject;
		// Projectiles are recognised by their clone names. Integer Random.Range excludes its upper
		// bound, so damage is 2–4, 7–14 or 4–8.
		if (other_object.name == "____piu_piu(Clone)" || other_object.name == "plasm_piu_piu(Clone)" || other_object.name == "Ye_piu_piu(Clone)")
		{
			if (other_object.name == "____piu_piu(Clone)")
			{
				damag_out = UnityEngine.Random.Range(2, 5);
			}
			if (other_object.name == "plasm_piu_piu(Clone)")
			{
				damag_out = UnityEngine.Random.Range(7, 15);
			}
			if (other_object.name == "Ye_piu_piu(Clone)")
			{
				damag_out = UnityEngine.Random.Range(4, 9);
			}
			@global.total_damag_zomb += damag_out;
			hp_ -= damag_out;
			// Spawns a damage-number object at damag_ and passes it the damage through its
			// damag_piu component.
			clone = UnityEngine.Object.Instantiate(damag_piu_d, damag_.transform.position, damag_.transform.rotation) as GameObject;
			damag_piu damag_piu = (damag_piu)clone.GetComponent("damag_piu");
			damag_piu.damag_o = damag_out;
		}
	}

	public virtual void Main()
	{
	}
}
