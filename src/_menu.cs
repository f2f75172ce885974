/*
 * Draws the main menu with immediate-mode GUI and switches between its screens through menu_lvl:
 * main buttons, an info page, options with fullscreen and volume controls, a quit confirmation,
 * and a new-or-continue dialog. Volumes are shared with other scenes through @global. A new game
 * writes default stats, ammo and counters into @global, while continuing copies them from
 * PlayerPrefs; both then load a scene. Button clicks only set clik_push, and Update plays the
 * click sound.
 */
using System;
using UnityEngine;

[Serializable]
public class _menu : MonoBehaviour
{
	public GUIStyle play_;

	public GUIStyle info_;

	public GUIStyle option_;

	public GUIStyle exit_;

	public GUIStyle close_;

	public GUIStyle Yes_;

	public GUIStyle vk_;

	public GUIStyle Gplay_;

	public GUIStyle Blog_;

	public GUIStyle full_;

	public GUIStyle wind_;

	public Texture2D AUS_;

	public Texture2D Kursor_;

	public Texture2D kolonka_1;

	public Texture2D kolonka_2;

	public Texture2D info_str;

	public Texture2D option_str;

	public GUISkin customSkin;

	public Texture2D game_vibor_win_;

	public GUIStyle new_game_;

	public GUIStyle old_game_;

	/// <summary>
	/// Current screen: 0 main, 1 info, 2 options, 3 quit confirmation, 4 new or continue.
	/// </summary>
	public int menu_lvl;

	/// <summary>
	/// Offset left of the screen centre for the quit-confirmation Yes button.
	/// </summary>
	public int x_pos;

	public int y_pos;

	public float scale_;

	public float sound_volume;

	public float music_volume;

	/// <summary>
	/// Any GUI button sets this in OnGUI, and Update clears it after playing click_ once, so
	/// several clicks before one Update give a single sound.
	/// </summary>
	public bool clik_push;

	public AudioClip click_;

	public AudioClip muzon_;

	public _menu()
	{
		scale_ = 2f;
		sound_volume = 0.5f;
		music_volume = 0.5f;
	}

	public virtual void Start()
	{
		music_volume = @global.music_volume;
		sound_volume = @global.sound_volume;
	}

	public virtual void Update()
	{
		if (clik_push)
		{
			audio.PlayOneShot(click_, sound_volume);
		}
		clik_push = false;
	}

	/// <summary>
	/// The screen blocks are separate ifs checked in order 0 to 4. A click that raises menu_lvl (0
	/// to 4, for example) draws the new screen in the same pass, while a return to 0 first shows on
	/// the next pass.
	/// </summary>
	public virtual void OnGUI()
	{
		Screen.showCursor = false;
		if (menu_lvl == 0)
		{
			// Main-screen widgets are placed from the bottom corners, so they follow the window
			// size; on a 1280x720 screen the play button sits at x 1064, y 504.
			GUI.Label(new Rect(0f, Screen.height - 247, 275f, 250f), kolonka_1);
			GUI.Label(new Rect(Screen.width - 250, Screen.height - 247, 275f, 250f), kolonka_2);
			if (GUI.Button(new Rect(Screen.width - 216, Screen.height - 216, 110f, 110f), string.Empty, play_))
			{
				menu_lvl = 4;
				clik_push = true;
			}
			if (GUI.Button(new Rect(110f, Screen.height - 219, 110f, 110f), string.Empty, info_))
			{
				clik_push = true;
				menu_lvl = 1;
			}
			if (GUI.Button(new Rect(Screen.width - 221, Screen.height - 104, 110f, 110f), string.Empty, option_))
			{
				clik_push = true;
				menu_lvl = 2;
			}
			if (GUI.Button(new Rect(117f, Screen.height - 109, 110f, 110f), string.Empty, exit_))
			{
				clik_push = true;
				menu_lvl = 3;
			}
		}
		if (menu_lvl == 1)
		{
			GUI.Label(new Rect(Screen.width / 2 - 242, Screen.height / 2 - 256, 485f, 512f), info_str);
			if (GUI.Button(new Rect(Screen.width / 2 + 112, Screen.height / 2 + 163, 99f, 108f), string.Empty, close_))
			{
				clik_push = true;
				menu_lvl = 0;
			}
		}
		if (menu_lvl == 2)
		{
			GUI.Label(new Rect(Screen.width / 2 - 256, Screen.height / 2 - 235, 512f, 470f), option_str);
			if (GUI.Button(new Rect(Screen.width / 2 - 125, Screen.height / 2 + 112, 65f, 81f), string.Empty, full_))
			{
				clik_push = true;
				// Switches to fullscreen at the monitor's current resolution; the windowed button
				// below only clears the fullscreen flag.
				Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
			}
			if (GUI.Button(new Rect(Screen.width / 2 + 43, Screen.height / 2 + 112, 65f, 81f), string.Empty, wind_))
			{
				clik_push = true;
				Screen.fullScreen = false;
			}
			// customSkin is applied only around the two volume scrollbars and reset to null, so
			// the other buttons keep the default skin.
			GUI.skin = customSkin;
			sound_volume = GUI.HorizontalScrollbar(new Rect(Screen.width / 2 - 294 + 128 - 3, Screen.height / 2 + 1, 316f, 43f), sound_volume, 0.1f, 0f, 1f);
			music_volume = GUI.HorizontalScrollbar(new Rect(Screen.width / 2 - 110, Screen.height / 2 - 40, 316f, 43f), music_volume, 0.1f, 0f, 1f);
			GUI.skin = null;
			// Volumes are written back to @global on every pass while the options screen is open,
			// so @global follows the sliders without pressing close.
			@global.music_volume = music_volume;
			@global.sound_volume = sound_volume;
			if (GUI.Button(new Rect(Screen.width / 2 + 112, Screen.height / 2 + 163, 99f, 108f), string.Empty, close_))
			{
				music_volume = @global.music_volume;
				sound_volume = @global.sound_volume;
				clik_push = true;
				menu_lvl = 0;
			}
		}
		if (menu_lvl == 3)
		{
			// The quit dialog reuses the exit_ style for its cancel button, which returns to the
			// main screen.
			GUI.Label(new Rect(Screen.width / 2 - 162, Screen.height / 2 - 90, 324f, 180f), AUS_);
			if (GUI.Button(new Rect(Screen.width / 2 - 149, Screen.height / 2 - 59, 146.66667f, 146.66667f), string.Empty, exit_))
			{
				clik_push = true;
				menu_lvl = 0;
			}
			if (GUI.Button(new Rect(Screen.width / 2 - x_pos, Screen.height / 2 - 59, 146.66667f, 146.66667f), string.Empty, Yes_))
			{
				clik_push = true;
				Application.Quit();
			}
		}
		if (menu_lvl == 4)
		{
			GUI.Label(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 95, 341f, 190f), game_vibor_win_);
			// Resets every stat in @global to a fresh-game state. The three characters get
			// different max HP (100, 75, 150), while current HP all start at 100.
			if (GUI.Button(new Rect(Screen.width / 2 - 143, Screen.height / 2 - 49, 121.90476f, 121.90476f), string.Empty, new_game_))
			{
				clik_push = true;
				@global.hero_activ = 1;
				@global.coint = 0;
				@global.point = 0;
				@global.hp_kody = 100;
				@global.hp_eshly = 100;
				@global.hp_mike = 100;
				@global.max_hp_kody = 100;
				@global.max_hp_eshly = 75;
				@global.max_hp_mike = 150;
				@global.act_kody = false;
				@global.act_eshly = false;
				@global.act_mike = false;
				@global.open_shop = false;
				@global.open_menu = false;
				@global.kody_ammo_9mm = 150;
				@global.kody_ammo_775 = 90;
				@global.kody_ammo_plazmo = 51;
				@global.kody_weapon_up = 1;
				@global.eshly_ammo_9mm = 150;
				@global.eshly_ammo_775 = 90;
				@global.eshly_ammo_plazmo = 51;
				@global.eshly_weapon_up = 1;
				@global.mike_ammo_9mm = 150;
				@global.mike_ammo_775 = 90;
				@global.mike_ammo_plazmo = 51;
				@global.mike_weapon_up = 1;
				@global.kody_weapon_int = 1;
				@global.eshly_weapon_int = 1;
				@global.mike_weapon_int = 1;
				@global.open_menu = false;
				@global.total_shot = 0;
				@global.total_kill_zomb = 0;
				@global.total_damag_in = 0;
				@global.total_damag_zomb = 0;
				@global.total_hel = 0;
				@global.total_dead = 0;
				// Input axes are cleared before the scene loads, so the click is not carried into
				// the new scene as held input.
				Input.ResetInputAxes();
				Application.LoadLevel("muvik_1");
			}
			if (GUI.Button(new Rect(Screen.width / 2 + 13, Screen.height / 2 - 49, 121.90476f, 121.90476f), string.Empty, old_game_))
			{
				clik_push = true;
				// A save counts as present only when the stored point is non-zero.
				// PlayerPrefs.GetInt returns 0 for a missing key, so with no save the button only
				// plays the click.
				if (PlayerPrefs.GetInt("point") != 0)
				{
					@global.hero_activ = 1;
					@global.coint = PlayerPrefs.GetInt("coint");
					@global.point = PlayerPrefs.GetInt("point");
					@global.hp_kody = PlayerPrefs.GetInt("hp_kody");
					@global.hp_eshly = PlayerPrefs.GetInt("hp_eshly");
					@global.hp_mike = PlayerPrefs.GetInt("hp_mike");
					@global.max_hp_kody = PlayerPrefs.GetInt("max_hp_kody");
					@global.max_hp_eshly = PlayerPrefs.GetInt("max_hp_eshly");
					@global.max_hp_mike = PlayerPrefs.GetInt("max_hp_mike");
					@global.act_kody = false;
					@global.act_eshly = false;
					@global.act_mike = false;
					@global.open_shop = false;
					@global.open_menu = false;
					@global.kody_ammo_9mm = PlayerPrefs.GetInt("kody_ammo_9mm");
					@global.kody_ammo_775 = PlayerPrefs.GetInt("kody_ammo_775");
					@global.kody_ammo_plazmo = PlayerPrefs.GetInt("kody_ammo_plazmo");
					@global.kody_weapon_up = PlayerPrefs.GetInt("kody_weapon_up");
					@global.eshly_ammo_9mm = PlayerPrefs.GetInt("eshly_ammo_9mm");
					@global.eshly_ammo_775 = PlayerPrefs.GetInt("eshly_ammo_775");
					@global.eshly_ammo_plazmo = PlayerPrefs.GetInt("eshly_ammo_plazmo");
					@global.eshly_weapon_up = PlayerPrefs.GetInt("eshly_weapon_up");
					@global.mike_ammo_9mm = PlayerPrefs.GetInt("mike_ammo_9mm");
					@global.mike_ammo_775 = PlayerPrefs.GetInt("mike_ammo_775");
					@global.mike_ammo_plazmo = PlayerPrefs.GetInt("mike_ammo_plazmo");
					@global.mike_weapon_up = PlayerPrefs.GetInt("mike_weapon_up");
					@global.kody_weapon_int = PlayerPrefs.GetInt("kody_weapon_int");
					@global.eshly_weapon_int = PlayerPrefs.GetInt("eshly_weapon_int");
					@global.mike_weapon_int = PlayerPrefs.GetInt("mike_weapon_int");
					@global.open_menu = false;
					@global.total_shot = PlayerPrefs.GetInt("total_shot");
					@global.total_kill_zomb = PlayerPrefs.GetInt("total_kill_zomb");
					@global.total_damag_in = PlayerPrefs.GetInt("total_damag_in");
					@global.total_damag_zomb = PlayerPrefs.GetInt("total_damag_zomb");
					@global.total_hel = PlayerPrefs.GetInt("total_hel");
					@global.total_dead = PlayerPrefs.GetInt("total_dead");
					// The scene to resume is named by the saved name_lvl_save string.
					Application.LoadLevel(PlayerPrefs.GetString("name_lvl_save"));
				}
			}
			if (GUI.Button(new Rect(Screen.width / 2 + 125, Screen.height / 2 + 65, 66f, 72f), string.Empty, close_))
			{
				clik_push = true;
				menu_lvl = 0;
			}
		}
		// The custom cursor is drawn last so it covers every widget. Its y is flipped because
		// Input.mousePosition counts from the bottom and GUI rects count from the top.
		GUI.Label(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 64.347824f, 47.826088f), Kursor_);
	}

	public virtual void Main()
	{
	}
}
