/*
 * Runs one of three playable heroes: NavMeshAgent movement toward a target or a follow point,
 * automatic aiming and shooting at nearby "agresor" objects, a three-stage ammo model, weapon
 * switching, death with revival by a nearby teammate, and an OnGUI HUD. Update does nearly all the
 * work and reads and writes the static global class, so the three instances and the shop share hp,
 * ammo, weapon level and attack flags. The trigger callbacks only set used_a or change zapas, the
 * ammo pools or hp, and Update handles the results on its next run, for example by clamping hp.
 * Start must run first because it sets old_weapon to 0, which makes the first Update load the
 * equipped weapon.
 */
using UnityEngine;

//Script for charecter movement

[System.Serializable]
public class
hero_go : MonoBehaviour
{
	/// <summary>
	/// Selects which of the three heroes this instance is (1, 2 or 3). The value chooses the global
	/// fields, the HUD column and the follow point, and it is compared with global.hero_activ to
	/// tell whether this hero is the one under control.
	/// </summary>
	public int hero_number = 1;
	public Transform hero_point;
	public float speed=5;
	public float dist;
	public Transform dulo_pistol;
	public Transform dulo_usi;
	public Transform dulo_scarb;
	public Transform dulo_plasma;
	public Transform Pistol;
	/// <summary>
	/// True only while the hero stands still and holds a live target. It gates firing and weapon
	/// switching and is copied each frame into global.act_kody, act_eshly or act_mike.
	/// </summary>
	public bool atake_;
	public Transform agressor_cel_;
	public Transform bochka_cel_;

	public Transform piu_piu;
	public Transform plazma_piu;
	public Transform ye_piu;
	public Transform sound_piu_piu;
	public Transform sound_plazma_piu;
	public Transform sound_ye_piu;

	public Transform blood_red;

	public float period_time=0;
	public float old_time;
	public float save_time;
	/// <summary>
	/// Ammo passes through three stages. zapas (reserve) refills magazin up to magazin_save after
	/// time_zapas while standing still. magazin refills ochered up to ochered_save after
	/// time_ochered. Each shot takes one round from ochered every period_time seconds. save_time,
	/// time__save_ochered and time_save_zapas hold the timer reset values.
	/// </summary>
	public int ochered = 3;
	public int ochered_save;
	public float time_ochered=1.2f;
	public float time__save_ochered;

	public int magazin = 15;
	public int magazin_save =15;

	public int zapas = 45;
	public float time_zapas = 3;
	public float time_save_zapas = 3;

	/// <summary>
	/// Counts the shots this hero fires; it is incremented once per shot.
	/// </summary>
	public int colvo=0;

	public GUIStyle info_text_st;
	public GUIStyle info_text_st_W;

	public Animator animator_;
	public Vector3 tr_old;

	public int weapon_=1;

	public int hp;

	public GameObject[] Agr_s;
	public GameObject Agr_yes;



	public Transform _target;
	public NavMeshAgent _agent;
	/// <summary>
	/// Held at 3 while alive. While dead it is the revival countdown, and it is reset to count_die
	/// seconds whenever any hero is attacking.
	/// </summary>
	public float time_res=3;

	public float dlinna_hp = 1;

	public int x_pos;
	public int y_pos;

	public int max_hp;

	/// <summary>
	/// Per-type round counts, shared with global. For the equipped weapon's type the count mirrors
	/// zapas only; for the other types it is the whole stock.
	/// </summary>
	public int ammo_9mm = 150;
	public int ammo_775 = 90;
	public int ammo_plazmo = 51;

	/// <summary>
	/// weapon_up is the highest unlocked weapon number, weapon_int the equipped one and old_weapon
	/// the one loaded last frame. new_weapon forces the equipped weapon to be unloaded and reloaded
	/// on the next alive frame.
	/// </summary>
	public int weapon_up = 1;
	public int weapon_int = 1;
	public bool new_weapon = true;
	public int old_weapon = 1;

	public GameObject weapon_Pistol;
	public GameObject weapon_Usi;
	public GameObject weapon_Scarabey;
	public GameObject weapon_Plazmogun;

	public Texture weapon_Pistol_T;
	public Texture weapon_Usi_T;
	public Texture weapon_Scarabey_T;
	public Texture weapon_Plazmogun_T;

	public GameObject clone;

	/// <summary>
	/// Invulnerability after revival. While t_s is set, time_seve counts down from time_seve_s and
	/// udar_zomb hits do no damage; the period ends once time_seve drops below 0.
	/// </summary>
	public float time_seve = 3;
	public float time_seve_s;
	public bool t_s=false;

	public int pulak_;

	public Transform hero_1;
	public Transform hero_2;
	public Transform hero_3;

	public Transform point_1;
	public Transform point_2;

	/// <summary>
	/// dognat picks between heading for a follow point and heading straight for _target. used_a is
	/// set by OnTriggerStay and read and cleared in Update.
	/// </summary>
	public bool dognat;
	public bool used_a;

	/// <summary>
	/// count_die counts deaths and is capped at 5. It sets the revival length in seconds and the
	/// scale of the revival bar.
	/// </summary>
	public bool yes_res;
	public int count_die;

	public Vector3 screenPosition;
	public Vector3 cameraRelative;

	public Texture2D chehol_;
	public Texture2D red_line;
	
	public Transform res_time_dot;
	public float line_res_var;

	/// <summary>
	/// When dead, draws a revival bar over res_time_dot. It then draws this hero's HUD column:
	/// rounds loaded, reserve and the weapon icon.
	/// </summary>
	void OnGUI ()
	{
		if (hp <= 0)
		{
		screenPosition = Camera.main.WorldToScreenPoint(res_time_dot.transform.position);
		cameraRelative = Camera.main.transform.InverseTransformPoint(transform.position);
		
		// The bar is drawn only when the hero is in front of the camera, meaning a positive z in
		// camera space.
		if(!(cameraRelative.z<=0))
		{
			// GUI y runs top-down and screen points run bottom-up, hence Screen.height minus y.
			// The red line sits 1 px inside the 50x10 frame and is line_res_var wide, from 0 to
			// 48.
			GUI.DrawTexture(new Rect(screenPosition.x-24,Screen.height-screenPosition.y+1,line_res_var,8), red_line);
			GUI.DrawTexture(new Rect(screenPosition.x-25,Screen.height-screenPosition.y,50,10), chehol_);
		}
	}
		GUI.depth = -1;
		// Each hero has its own column, about 260 px from the next: hero 1 left of screen centre,
		// hero 2 at the centre, hero 3 to the right.
		if(hero_number==1)
		{

			// pulak_ is magazin plus ochered, the rounds already loaded; the label below shows
			// zapas.
			GUI.Label(new Rect(Screen.width/2-256,Screen.height-37,69.2f,69.2f),string.Empty+pulak_, info_text_st);
			
			GUI.Label(new Rect(Screen.width/2-308,Screen.height-41,69.2f,69.2f),string.Empty+zapas, info_text_st_W);
			if(weapon_int==1)
				GUI.Label(new Rect(Screen.width/2-353,Screen.height-132,80.18868f,52.83019f),weapon_Pistol_T);
			if(weapon_int==2)
				GUI.Label(new Rect(Screen.width/2-345,Screen.height-132,69.95885f,46.090534f),weapon_Usi_T);
			if(weapon_int==3)
				GUI.Label(new Rect(Screen.width/2-345,Screen.height-132,69.95885f,46.090534f),weapon_Scarabey_T);
			if(weapon_int==4)
				GUI.Label(new Rect(Screen.width/2-345,Screen.height-132,69.95885f,46.090534f),weapon_Plazmogun_T);
		}

		if(hero_number==2)
		{
			GUI.Label(new Rect(Screen.width/2+5,Screen.height-37,69.2f,69.2f),string.Empty+pulak_, info_text_st);
			
			GUI.Label(new Rect(Screen.width/2-48,Screen.height-41,69.2f,69.2f),string.Empty+zapas, info_text_st_W);

			if(weapon_int==1)
				GUI.Label(new Rect(Screen.width/2-92,Screen.height-132,80.18868f,52.83019f),weapon_Pistol_T);
			if(weapon_int==2)
				GUI.Label(new Rect(Screen.width/2-86,Screen.height-132,69.95885f,46.090534f),weapon_Usi_T);
			if(weapon_int==3)
				GUI.Label(new Rect(Screen.width/2-86,Screen.height-132,69.95885f,46.090534f),weapon_Scarabey_T);
			if(weapon_int==4)
				GUI.Label(new Rect(Screen.width/2-86,Screen.height-132,69.95885f,46.090534f),weapon_Plazmogun_T);
		}

		if(hero_number==3)
		{
			GUI.Label(new Rect(Screen.width/2+265,Screen.height-37,69.2f,69.2f),string.Empty+pulak_, info_text_st);
			
			GUI.Label(new Rect(Screen.width/2+213,Screen.height-41,69.2f,69.2f),string.Empty+zapas, info_text_st_W);
			
			if(weapon_int==1)
				GUI.Label(new Rect(Screen.width/2+168,Screen.height-132,80.18868f,52.83019f),weapon_Pistol_T);
			if(weapon_int==2)
				GUI.Label(new Rect(Screen.width/2+173,Screen.height-132,69.95885f,46.090534f),weapon_Usi_T);
			if(weapon_int==3)
				GUI.Label(new Rect(Screen.width/2+173,Screen.height-132,69.95885f,46.090534f),weapon_Scarabey_T);
			if(weapon_int==4)
				GUI.Label(new Rect(Screen.width/2+173,Screen.height-132,69.95885f,46.090534f),weapon_Plazmogun_T);
		}



	}

	// Use this for initialization
	void Start ()
	{
		// Saves the inspector values as reset values, because weapon setup in Update overwrites
		// the live ones.
		time_seve_s = time_seve;
		max_hp = hp;

		save_time = period_time;
		time__save_ochered = time_ochered;
		time_save_zapas = time_zapas;
		magazin_save = magazin;
		// 0 matches no weapon, so the first alive Update sees a change, loads the equipped weapon
		// and skips writing rounds back into any pool.
		old_weapon = 0;
		weapon_Pistol.SetActive(false);
		weapon_Usi.SetActive(false);
		// Each hero publishes its hp to global, takes its ammo and weapon level from global, and
		// equips its highest unlocked weapon.
		if(hero_number==1)
		{
			global.max_hp_kody = max_hp;
			global.hp_kody = hp;
			ammo_9mm = global.kody_ammo_9mm;
			ammo_775 = global.kody_ammo_775;
			ammo_plazmo = global.kody_ammo_plazmo;
			weapon_up = global.kody_weapon_up;
			weapon_int = weapon_up;
		}

		if(hero_number==2)
		{
			global.hp_eshly = hp;

			global.max_hp_eshly = max_hp;
			ammo_9mm = global.eshly_ammo_9mm;
			ammo_775 = global.eshly_ammo_775;
			ammo_plazmo = global.eshly_ammo_plazmo;
			weapon_up = global.eshly_weapon_up;
			weapon_int = weapon_up;
		}

		if(hero_number==3)
		{
			ammo_9mm = global.mike_ammo_9mm;
			ammo_775 = global.mike_ammo_775;
			ammo_plazmo = global.mike_ammo_plazmo;
			weapon_up = global.mike_weapon_up;
			weapon_int = weapon_up;
			global.max_hp_mike = max_hp;
			global.hp_mike = hp;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Revival bar width is 48 px times time_res / count_die, clamped to 48. Example: count_die
		// 2 and time_res 1 give 24 px. With count_die 0 the float division gives infinity, or NaN
		// when time_res is 0, and the negated test turns both into 48.
		line_res_var = 48 * time_res / count_die;
		if(!(line_res_var<=48))
			line_res_var = 48;
		if(count_die>5)
			count_die=5;
		// Counts once per death. The dead branch below sets the tag to Dead in the same frame, so
		// later dead frames fail this test until revival restores Player.
		if(hp<=0 && this.gameObject.tag=="Player")
		{
			count_die++;
			global.total_dead+=1;
		}


		pulak_ = magazin + ochered;



		if(t_s)
		{
			time_seve -= Time.deltaTime; //Global time
			if(time_seve<0)
			{
			t_s = false;
			}
		}
		else
		{
			time_seve = time_seve_s;
		}

		// Pickups in OnTriggerEnter can push hp above max_hp, and it is clamped here. Example: max
		// 100 and hp 60, plus 75, gives 135, which is cut to 100.
		if(hp>max_hp)
			hp=max_hp;

		// Each frame this hero's hp and ammo pools are written to global, and weapon_up is read
		// back so a change to the weapon level in global takes effect.
		if(hero_number==1)
		{
			global.max_hp_kody = max_hp;
			global.hp_kody = hp;
			global.kody_ammo_9mm = ammo_9mm; 
			global.kody_ammo_775 = ammo_775; 
			global.kody_ammo_plazmo = ammo_plazmo; 
			weapon_up = global.kody_weapon_up;
		}

		if(hero_number==2)
		{
			global.hp_eshly = hp;
			global.max_hp_eshly = max_hp;
			global.eshly_ammo_9mm = ammo_9mm; 
			global.eshly_ammo_775 = ammo_775; 
			global.eshly_ammo_plazmo = ammo_plazmo; 
			weapon_up = global.eshly_weapon_up;
		}

		if(hero_number==3)
		{
			global.max_hp_mike = max_hp;
			global.hp_mike = hp;
			global.mike_ammo_9mm = ammo_9mm; 
			global.mike_ammo_775 = ammo_775; 
			global.mike_ammo_plazmo = ammo_plazmo; 
			weapon_up = global.mike_weapon_up;
		}



		// Publishes whether this hero is attacking. The revival check below needs all three flags
		// to be false.
		if(hero_number == 1)
		{
			global.act_kody = atake_;
		}
	
		if(hero_number == 2)
		{
			global.act_eshly = atake_;
		}

		if(hero_number == 3)
		{
			global.act_mike = atake_;
		}

		float min_dist; // find dist agr

		if (hp > 0)
		{

			// if hero not active go other active
			if(global.hero_activ==1)
			{
				// Following starts when either other hero is more than 10 units from the active
				// one and stops when either is within 3. Between 3 and 10, dognat keeps its last
				// value. Every instance works from the same positions.
				if(Vector3.Distance(hero_2.position,hero_1.transform.position)>10 || Vector3.Distance(hero_3.position,hero_1.transform.position)>10)
				{
					dognat = true;
				}

				if(Vector3.Distance(hero_2.position,hero_1.transform.position)<3 || Vector3.Distance(hero_3.position,hero_1.transform.position)<3)
				{
					dognat = false;
				}
			}

			if(global.hero_activ==2)
			{
				if(Vector3.Distance(hero_1.position,hero_2.transform.position)>10 || Vector3.Distance(hero_3.position,hero_2.transform.position)>10)
				{
					dognat = true;
				}
				
				if(Vector3.Distance(hero_1.position,hero_2.transform.position)<3 || Vector3.Distance(hero_3.position,hero_2.transform.position)<3)
				{
					dognat = false;
				}
			}


			if(global.hero_activ==3)
			{
				if(Vector3.Distance(hero_2.position,hero_3.transform.position)>10 || Vector3.Distance(hero_1.position,hero_3.transform.position)>10)
				{
					dognat = true;
				}

				if(Vector3.Distance(hero_2.position,hero_3.transform.position)<3 || Vector3.Distance(hero_1.position,hero_3.transform.position)<3)
				{
					dognat = false;
				}
			}
			// The hero under control never follows.
			if(hero_number == 1 && global.hero_activ == 1)
			{
				dognat = false;
			}

			if(hero_number == 2 && global.hero_activ == 2)
			{
				dognat = false;
			}

			if(hero_number == 3 && global.hero_activ == 3)
			{
				dognat = false;
			}

			// The hit animation plays only for the controlled hero, but any hero touching a Used_
			// trigger has its other animation states cleared.
			if(used_a)
			{
				if(hero_number == 1 && global.hero_activ == 1)
				{
					animator_.SetBool("hit",true);
				}

				if(hero_number == 2 && global.hero_activ == 2)
				{
					animator_.SetBool("hit",true);
				}

				if(hero_number == 3 && global.hero_activ == 3)
				{
					animator_.SetBool("hit",true);
				}
				animator_.SetBool("idle",false);
				animator_.SetBool("run",false);
				animator_.SetBool("Shot_p",false);
				animator_.SetBool("shot_u",false);
				animator_.SetBool("shot_a",false);
				animator_.SetBool("reload",false);
			}
			else
				animator_.SetBool("hit",false);

			// Cleared each frame, so the state lasts only while OnTriggerStay keeps setting it.
			used_a = false;


			// F forces following from this frame on. For the active hero it lasts one frame, since
			// the checks above clear it again. For the other heroes it lasts until the 3-unit
			// check clears it.
			if(Input.GetKeyDown(KeyCode.F))
			{
				dognat = true;
			}

			// While following, the active hero still heads for _target at speed 4.5. The others go
			// at speed 3 to point_1 or point_2 and move hero_point there: with hero 1 active both
			// use point_1, with hero 3 active both use point_2, and with hero 2 active hero 1 uses
			// point_1 and hero 3 uses point_2.
			if(dognat)
			{
				if(hero_number == 1 && global.hero_activ == 1)
				{
					_agent.SetDestination(_target.position);
					_agent.stoppingDistance=0;

					_agent.speed = 4.5f;
				}

				if(hero_number == 2 && global.hero_activ == 2)
				{
					_agent.SetDestination(_target.position);
					_agent.stoppingDistance=0;

					_agent.speed = 4.5f;
				}

				if(hero_number == 3 && global.hero_activ == 3)
				{
					_agent.SetDestination(_target.position);
					_agent.stoppingDistance=0;
					_agent.speed = 4.5f;
				}


				if(hero_number == 2 && global.hero_activ == 1)
				{
					_agent.SetDestination(point_1.position);
					hero_point.position=point_1.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}

				if(hero_number == 3 && global.hero_activ == 1)
				{
					_agent.SetDestination(point_1.position);
					hero_point.position=point_1.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}

				if(hero_number == 2 && global.hero_activ == 3)
				{
					_agent.SetDestination(point_2.position);
					hero_point.position=point_2.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}

				if(hero_number == 1 && global.hero_activ == 3)
				{
					_agent.SetDestination(point_2.position);
					hero_point.position=point_2.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}

				if(hero_number == 1 && global.hero_activ == 2)
				{
					_agent.SetDestination(point_1.position);
					hero_point.position=point_1.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}

				if(hero_number == 3 && global.hero_activ == 2)
				{
					_agent.SetDestination(point_2.position);
					hero_point.position=point_2.transform.position;
					_agent.stoppingDistance=0;
					_agent.speed = 3;
				}
			}            
			else
			{ 
				// When not following, each hero uses its own speed (4.5, 5 or 4) and goes to
				// _target.
				if(hero_number == 1)
				{
					_agent.speed = 4.5f;
				}

				if(hero_number == 2)
				{
					_agent.speed = 5;
				}

				if(hero_number == 3)
				{
					_agent.speed = 4;
				}

				_agent.SetDestination(_target.position);
			}

			// Smena oryzhiya
			if(!atake_ && (global.hero_activ == hero_number))
			{
				// Releasing the right mouse button cycles through weapons 1 to weapon_up, for the
				// controlled hero only and not while attacking. Example with weapon_up 3: 1, 2, 3,
				// then 4 wraps at once to 1.
				if(Input.GetMouseButtonUp(1))
					weapon_int+=1;

				if(weapon_int>weapon_up)
					weapon_int=1;

				if(weapon_int<1)
					weapon_int=weapon_up;
			}


			// Either a different weapon or new_weapon set by an ammo purchase unloads and reloads
			// the weapon this frame.
			if(weapon_int!=old_weapon)
				new_weapon=true;

			// the rounds of the weapon put away go back to its reserve
			if(new_weapon && (old_weapon == 1 || old_weapon == 2))
				ammo_9mm = zapas + magazin + ochered;
			// Example: leaving weapon 3 with zapas 60, magazin 20 and ochered 2 puts 82 back into
			// ammo_775.
			if(new_weapon && old_weapon == 3)
				ammo_775 = zapas + magazin + ochered;
			if(new_weapon && old_weapon == 4)
				ammo_plazmo = zapas + magazin + ochered;

			if((weapon_int==1) && new_weapon==true)
			{
				weapon_Pistol.SetActive(true);
				weapon_Usi.SetActive(false);
				weapon_Scarabey.SetActive(false);
				weapon_Plazmogun.SetActive(false);
				period_time = 0.53f;
				// The pistol starts with up to 6 rounds ready, taken from the pool; the other
				// weapons start empty and must fill magazin first. Example: ammo_9mm 4 gives
				// ochered 4 and zapas 0.
				ochered = Mathf.Min(6, ammo_9mm);
				ochered_save = 6;
				time_ochered=0.6f;

				magazin = 0;
				magazin_save = 6;

				zapas = ammo_9mm - ochered;
				time_zapas = 2;

				save_time = period_time;
				time__save_ochered = time_ochered;

				time_save_zapas = time_zapas;

			}

			// In each weapon's settings, period_time is the gap between shots, ochered_save the
			// burst size, time_ochered the pause before a burst is refilled, and magazin_save the
			// magazine size. Weapon 2 fires 5-round bursts at 0.133 s per shot, pauses 1 s, and
			// has a 15-round magazine.
			if((weapon_int==2) && new_weapon==true)
			{
				weapon_Pistol.SetActive(false);
				weapon_Usi.SetActive(true);
				weapon_Scarabey.SetActive(false);
				weapon_Plazmogun.SetActive(false);
				period_time = 0.133f;
				ochered = 0;
				ochered_save = 5;
				time_ochered=1;

				magazin = 0;
				magazin_save = 15;
				
				zapas = ammo_9mm;
				time_zapas = 2;
				
				save_time = period_time;
				time__save_ochered = time_ochered;
				
				time_save_zapas = time_zapas;
			}

			if((weapon_int==3) && new_weapon==true)
			{
				weapon_Pistol.SetActive(false);
				weapon_Usi.SetActive(false);
				weapon_Scarabey.SetActive(true);
				weapon_Plazmogun.SetActive(false);
				period_time = 0.133f;
				ochered = 0;
				ochered_save = 3;
				time_ochered=0.5f;

				magazin = 0;
				magazin_save = 30;
				
				zapas = ammo_775;
				time_zapas = 2;
				
				save_time = period_time;
				time__save_ochered = time_ochered;
				
				time_save_zapas = time_zapas;
			}

			if((weapon_int==4) && new_weapon==true)
			{
				weapon_Pistol.SetActive(false);
				weapon_Usi.SetActive(false);
				weapon_Scarabey.SetActive(false);
				weapon_Plazmogun.SetActive(true);
				period_time = 0.53f;
				ochered = 0;
				ochered_save = 1;
				// With time_ochered at 0, the next round is readied on the first frame that
				// ochered is empty.
				time_ochered=0f;

				magazin = 0;
				magazin_save = 17;
				
				zapas = ammo_plazmo;
				time_zapas = 2;
				
				save_time = period_time;
				time__save_ochered = time_ochered;
				
				time_save_zapas = time_zapas;
			}

			old_weapon = weapon_int;

			new_weapon=false;
			
			// Keeps the pool for the equipped type equal to the reserve, so rounds in magazin and
			// ochered are counted only when the weapon is put away.
			if(weapon_int == 1 || weapon_int == 2)
			{
				ammo_9mm = zapas;
			}

			if(weapon_int == 3)
			{
				
				ammo_775 = zapas; 
			}

			if(weapon_int == 4)
			{
				
				ammo_plazmo = zapas;
			}

			time_res = 3;


			// Searches only when no target is held and the hero is not attacking. It picks the
			// nearest agresor-tagged object strictly closer than 7 units. Example: distances 8, 5
			// and 6 pick the one at 5; an empty list leaves no target.
			if(!agressor_cel_ && !atake_)
			{
				Agr_s = GameObject.FindGameObjectsWithTag("agresor");
				min_dist = 7;
				foreach(GameObject agr in Agr_s)
				{
					float agr_dist = Vector3.Distance(agr.transform.position,transform.position);
					if(agr_dist < min_dist)
					{
						
						agressor_cel_ = agr.transform;
						min_dist = agr_dist;
					}
				}
			}

			// Drops a target once its hp_ is 0 or less. With neither target left, attacking ends.
			if(agressor_cel_)
			{
				agresor agresor_script = (agresor)agressor_cel_.GetComponent("agresor");
				if(agresor_script.hp_<=0)
					agressor_cel_ = null;

			}

			if(bochka_cel_)
			{
				agresor_ agresor_script_ = (agresor_)bochka_cel_.GetComponent("agresor_");
				if(agresor_script_.hp_<=0)
					bochka_cel_ = null;
				
			}

			if(!agressor_cel_ && !bochka_cel_)
				atake_=false;


			// STOP - HERO

			if(transform.position==tr_old)
			{
				// Attacking starts only on a frame where the hero has not moved since the last
				// frame and holds a target; any movement ends it below.
				if(agressor_cel_ || bochka_cel_)
					atake_ = true;
				if(!atake_)
				{
				animator_.SetBool("idle",true);
				animator_.SetBool("run",false);
				animator_.SetBool("Shot_p",false);
				animator_.SetBool("shot_u",false);
				animator_.SetBool("shot_a",false);
				animator_.SetBool("reload",false);
				}

			}
			else
			{
				animator_.SetBool("run",true);
				animator_.SetBool("idle",false);
				animator_.SetBool("Shot_p",false);
				animator_.SetBool("shot_u",false);
				animator_.SetBool("shot_a",false);
				animator_.SetBool("reload",false);
				atake_=false;
			}


			//ReLoad

			if(Input.GetKeyDown(KeyCode.R) && global.hero_activ == 1 && hero_number==1)
			{
				// R on the controlled hero empties magazin and ochered into zapas, so the refill
				// steps below reload from scratch. Example with weapon 2: zapas 20, magazin 10,
				// ochered 2 become 32, 0, 0, and after 2 s standing still magazin is 15 and zapas
				// 17.
				zapas+=magazin;
				zapas+=ochered;
				magazin=0;
				ochered=0;
			}

			if(Input.GetKeyDown(KeyCode.R) && global.hero_activ == 2 && hero_number==2)
			{
				zapas+=magazin;
				zapas+=ochered;
				magazin=0;
				ochered=0;
			}

			if(Input.GetKeyDown(KeyCode.R) && global.hero_activ == 3 && hero_number==3)
			{
				zapas+=magazin;
				zapas+=ochered;
				magazin=0;
				ochered=0;
			}

			// Shift+R does the same on every hero instance, whether active or not.
			if(Input.GetKeyDown(KeyCode.R) && Input.GetKey(KeyCode.LeftShift))
			{
				zapas+=magazin;
				zapas+=ochered;
				magazin=0;
				ochered=0;
			}


			//Перезарядка
			//Magazin ==0	

			if((ochered<1 && magazin>0))
			{
				// The burst refill runs even while moving. Example: ochered_save 5 with magazin 3
				// gives ochered 3 and magazin 0.
				time_ochered-=Time.deltaTime;
				
				if(time_ochered<0)
				{
					
					
					if(ochered_save<=magazin)
					{
						magazin-=ochered_save;
						ochered = ochered_save;
					}
					else
					{
						ochered=magazin;
						magazin=0;
						
					}
					time_ochered = time__save_ochered;
				}
			}

			// With both stages empty, the magazine refills only while standing still with reserve
			// left. Moving or an empty zapas resets the timer.
			if((ochered<1 && magazin<1))
			{
					if(transform.position==tr_old)
					{
					if(zapas>0)
					{
						animator_.SetBool("reload",true);
						time_zapas-=Time.deltaTime;
						
						if(time_zapas<0)
						{
							
							
							// Example: magazin_save 30 and zapas 12 give magazin 12 and zapas 0.
							if(magazin_save<=zapas)
							{
								zapas-=magazin_save;
								magazin = magazin_save;
							}
							else
							{
								magazin=zapas;
								zapas=0;
								
							}
							time_zapas = time_save_zapas;
						}
					}
					else
					{
						time_zapas = time_save_zapas;
				}
			}
			else
			{
				time_zapas = time_save_zapas;
			}
		}
			else
			{
				// Clears the reload animation once any rounds are loaded.
				animator_.SetBool("reload",false);
			}


			// Stored after the movement and reload checks, which compare against the previous
			// frame's position.
			tr_old = transform.position;
			
			
			
			if(atake_)
			{
				if(agressor_cel_)
					transform.LookAt(agressor_cel_);

				// If both targets are held, this second LookAt wins.
				if(bochka_cel_)
					transform.LookAt(bochka_cel_);

				// Zeroing pitch and roll leaves only the yaw toward the target.
				transform.eulerAngles =new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);

				transform.eulerAngles =new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);



				animator_.SetBool("idle",true);
				animator_.SetBool("run",false);
				animator_.SetBool("Shot_p",false);
				animator_.SetBool("shot_u",false);
				animator_.SetBool("shot_a",false);

				if(ochered>0)
				{
					animator_.SetBool("idle",false);
					animator_.SetBool("run",false);
					if(weapon_int == 1)	
					animator_.SetBool("Shot_p",true);
					if(weapon_int == 2)	
					animator_.SetBool("shot_u",true);
					if(weapon_int == 3)	
					animator_.SetBool("shot_u",true);
					if(weapon_int == 4)	
					animator_.SetBool("Shot_p",true);

					
					// One round leaves every period_time seconds while rounds are ready, about 7.5
					// per second at 0.133 s. Each shot spawns a sound and a projectile at the
					// Pistol transform.
					period_time -= Time.deltaTime; //Global time
					
					if(period_time<0)
					{
						if(weapon_int == 4)
						{
							Instantiate(sound_plazma_piu, Pistol.transform.position , Pistol.transform.rotation);
							Instantiate(plazma_piu, Pistol.transform.position , Pistol.transform.rotation);
						}

						if(weapon_int == 3)
						{
							Instantiate(sound_ye_piu, Pistol.transform.position , Pistol.transform.rotation);
							Instantiate(ye_piu, Pistol.transform.position , Pistol.transform.rotation);
						}
						
						if(weapon_int == 2)
						{
							Instantiate(sound_piu_piu, Pistol.transform.position , Pistol.transform.rotation);
							Instantiate(piu_piu, Pistol.transform.position , Pistol.transform.rotation);
						}
						if(weapon_int == 1)
						{
							Instantiate(sound_piu_piu, Pistol.transform.position , Pistol.transform.rotation);
							Instantiate(piu_piu, Pistol.transform.position , Pistol.transform.rotation);
						}
						global.total_shot +=1;
						ochered--;
						colvo++;
						period_time = save_time;
					}
				}
			}
			else
			{
				// Outside an attack the timer is reset, so the first shot waits a full period.
				period_time = save_time;
			}

			// NavMesh Agent Hero fix PositionY
			transform.position = new Vector3(transform.position.x,0.1f,transform.position.z);
		}
		else
		{ // IF HP = 0
			// Takes the dead hero out of play: the tag becomes Dead, the collider and NavMeshAgent
			// are turned off and the Die animation is set.
			transform.position = new Vector3(transform.position.x,0.1f,transform.position.z);
			atake_=false;
			this.gameObject.tag = "Dead";
			this.collider.enabled = false;
			_agent.enabled = false;

			animator_.SetBool("idle",false);
			animator_.SetBool("run",false);
			animator_.SetBool("Shot_p",false);
			animator_.SetBool("shot_u",false);
			animator_.SetBool("shot_a",false);
			animator_.SetBool("reload",false);
			animator_.SetBool("Die",true);
 
			// Revival needs at least one living hero in global and no hero attacking.
			if(global.hp_kody>0 ||global.hp_eshly>0 ||global.hp_mike>0)
			{
				if(!global.act_kody && !global.act_eshly && !global.act_mike)
				{

				// Revival starts when a living teammate is within 2 units.
				if(hero_number==1)
				{
					if(Vector3.Distance(hero_2.position,transform.position)<2 && global.hp_eshly>0)
					{
						yes_res = true;
					}
					if(Vector3.Distance(hero_3.position,transform.position)<2 && global.hp_mike>0)
					{
						yes_res = true;
					}
				}

				if(hero_number==2)
				{
					if(Vector3.Distance(hero_1.position,transform.position)<2 && global.hp_kody>0)
					{
						yes_res = true;
					}
					if(Vector3.Distance(hero_3.position,transform.position)<2 && global.hp_mike>0)
					{
						yes_res = true;
					}
				}

				if(hero_number==3)
				{
					if(Vector3.Distance(hero_2.position,transform.position)<2  && global.hp_eshly>0)
					{
						yes_res = true;
					}
					if(Vector3.Distance(hero_1.position,transform.position)<2 && global.hp_kody>0)
					{
						yes_res = true;
					}
				}

				if(yes_res)
				{
					// Once time_res drops below 0, the hero returns with a quarter of max_hp
					// (integer division: 100 gives 25, 7 gives 1) and a period of invulnerability.
					time_res-= Time.deltaTime;
					if(time_res<0)
					{
							this.gameObject.tag = "Player";
							this.collider.enabled = true;
							_agent.enabled = true;

							animator_.SetBool("idle",true);
							animator_.SetBool("run",false);
							animator_.SetBool("Shot_p",false);
							animator_.SetBool("shot_u",false);
							animator_.SetBool("shot_a",false);
							animator_.SetBool("Die",false);

							hp = max_hp/4;
							t_s = true;
							yes_res = false;
					}
				}
			}
				else
				{
					// While any hero attacks, the countdown is held at count_die seconds and
					// revival stops.
					time_res = 1 * count_die;
					yes_res = false;

				}
		}
	}

		// While the shop is open, the equipped weapon follows the hero's weapon level in global.
		if(!global.open_shop)
		{

		}
		else
		{
			if(hero_number==1)
			{
				weapon_int = global.kody_weapon_up;
			}

			if(hero_number==2)
			{
				weapon_int = global.eshly_weapon_up;
			}
			
			if(hero_number==3)
			{
				weapon_int = global.mike_weapon_up;
			}
		}
		// One-shot purchase flags add 100 rounds, to zapas if the equipped weapon uses that type
		// and to the pool otherwise. new_weapon then reloads the equipped weapon from the new
		// total, and clearing the flag makes the purchase apply once.
		if(global.kody_ammo_9mm_up == true && hp>0 && hero_number==1)
		{ 
			if(weapon_int == 1 || weapon_int == 2)
			{
				zapas+=100;
			}
			else
			{
				ammo_9mm+=100;
			}
			new_weapon=true;
			global.kody_ammo_9mm_up = false;
		}

		if(global.eshly_ammo_9mm_up == true && hp>0 && hero_number==2)
		{ 
			if(weapon_int == 1 || weapon_int == 2)
			{
				zapas+=100;
			}
			else
			{
				ammo_9mm+=100;
			}
			new_weapon=true;
			global.eshly_ammo_9mm_up = false;
		}

		if(global.mike_ammo_9mm_up == true && hp>0 && hero_number==3)
		{ 
			if(weapon_int == 1 || weapon_int == 2)
			{
				zapas+=100;
			}
			else
			{
				ammo_9mm+=100;
			}
			new_weapon=true;
			global.mike_ammo_9mm_up = false;
		}

		if(global.kody_ammo_775_up == true && hp>0 && hero_number==1)
		{ 
			if(weapon_int == 3)
			{
				zapas+=100;
			}
			else
			{
				ammo_775+=100;
			}
			new_weapon=true;
			global.kody_ammo_775_up = false;
		}

		if(global.eshly_ammo_775_up == true && hp>0 && hero_number==2)
		{ 
			if(weapon_int == 3)
			{
				zapas+=100;
			}
			else
			{
				ammo_775+=100;
			}
			new_weapon=true;
			global.eshly_ammo_775_up = false;
		}

		if(global.mike_ammo_775_up == true && hp>0 && hero_number==3)
		{ 
			if(weapon_int == 3)
			{
				zapas+=100;
			}
			else
			{
				ammo_775+=100;
			}
			new_weapon=true;
			global.mike_ammo_775_up = false;
		}


		if(global.kody_ammo_plazmo_up == true && hp>0 && hero_number==1)
		{ 
			if(weapon_int == 4)
			{
				zapas+=100;
			}
			else
			{
				ammo_plazmo+=100;
			}
			new_weapon=true;
			global.kody_ammo_plazmo_up = false;
		}
		
		if(global.eshly_ammo_plazmo_up == true && hp>0 && hero_number==2)
		{ 
			if(weapon_int == 4)
			{
				zapas+=100;
			}
			else
			{
				ammo_plazmo+=100;
			}
			new_weapon=true;
			global.eshly_ammo_plazmo_up = false;
		}
		
		if(global.mike_ammo_plazmo_up == true && hp>0 && hero_number==3)
		{ 
			if(weapon_int == 4)
			{
				zapas+=100;
			}
			else
			{
				ammo_plazmo+=100;
			}
			new_weapon=true;
			global.mike_ammo_plazmo_up = false;
		}
	}


	/// <summary>
	/// Sets used_a while inside a Used_ trigger; Update reads it and clears it.
	/// </summary>
	void OnTriggerStay(Collider collision)
	{
		if(collision.collider.CompareTag("Used_"))
			used_a=true;
	}

	void OnTriggerEnter(Collider collision)
	{
		// Pickups are matched by exact clone names. Ammo goes to zapas if the equipped weapon uses
		// that type and to the pool otherwise: 100 for ammo_9mm, 50 for ammo_775, 25 for
		// ammo_plazmo. The weapon is not reloaded, so the rounds come in through the normal refill
		// steps.
		if(collision.gameObject.name == "ammo_9_(Clone)" && hp>0)
		{
			if(weapon_int == 1 || weapon_int == 2)
			{
				zapas+=100;
			}
			else
			{
				ammo_9mm+=100;
			}
		}

		if(collision.gameObject.name == "ammo_775c(Clone)" && hp>0)
		{
			if(weapon_int == 3)
			{
				zapas+=50;
			}
			else
			{
				ammo_775+=50;
			}
		}

		if(collision.gameObject.name == "energy_barrels 1(Clone)" && hp>0)
		{
			if(weapon_int == 4)
			{
				zapas+=25;
			}
			else
			{
				ammo_plazmo+=25;
			}
		}

		if(collision.gameObject.name == "HZ_Dog(Clone)" && hp>0)
		{
			global.total_hel +=75;
			// hp may exceed max_hp until Update clamps it, but total_hel still counts the full
			// amount.
			hp+=75;
		}

		if(collision.gameObject.name == "Gum_(Clone)" && hp>0)
		{
			global.total_hel +=15;
			hp+=15;
		}




		//Damage agr
				if(collision.gameObject.name == "udar_zomb" && !t_s)
				{
					Instantiate(blood_red, collision.gameObject.transform.position , collision.gameObject.transform.rotation);
					// Random.Range with ints excludes the maximum, so damage is 2, 3 or 4. No
					// damage is taken while t_s is set.
					int damage = Random.Range(2, 5);
					hp-=damage;
					global.total_damag_in += damage;
				}
	}
}
