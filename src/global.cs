/*
 * Holds game-wide state as static fields on a MonoBehaviour that has no instance members, so any
 * script can read and write them without a reference to a scene object. The state covers audio
 * volumes, the saved level name, the active hero, coins and points, per-hero health, ammo and
 * weapon levels, two menu flags and running totals. Static values belong to the class rather than
 * to a component, so they outlive scene loads within one run. Nothing here writes them to disk.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class global : MonoBehaviour {

    [NonSerialized] public static float music_volume = 0.5f;
    [NonSerialized] public static float sound_volume = 0.5f;
    [NonSerialized] public static string name_lvl_save = "lvl_1";
    [NonSerialized] public static int hero_activ = 1;
    [NonSerialized] public static int coint = 0;
    [NonSerialized] public static int point = 0;
    /// <summary>
    /// Current and maximum health are separate fields, and nothing in this class keeps the current
    /// value within the maximum.
    /// </summary>
    [NonSerialized] public static int hp_kody = 100;
    [NonSerialized] public static int hp_eshly = 100;
    [NonSerialized] public static int hp_mike = 100;
    [NonSerialized] public static int max_hp_kody = 100;
    [NonSerialized] public static int max_hp_eshly = 75;
    [NonSerialized] public static int max_hp_mike = 150;
    /// <summary>
    /// Each hero has its own three ammo pools, and all three heroes start with the same counts.
    /// </summary>
    [NonSerialized] public static int kody_ammo_9mm = 150;
    [NonSerialized] public static int kody_ammo_775 = 90;
    [NonSerialized] public static int kody_ammo_plazmo = 51;
    [NonSerialized] public static bool act_kody;
    [NonSerialized] public static bool act_eshly;
    [NonSerialized] public static bool act_mike;
    [NonSerialized] public static int kody_weapon_up = 1;
    [NonSerialized] public static bool open_shop;
    [NonSerialized] public static bool open_menu;
    /// <summary>
    /// These bool fields are not initialised, so they start false.
    /// </summary>
    [NonSerialized] public static bool kody_ammo_9mm_up;
    [NonSerialized] public static bool kody_ammo_775_up;
    [NonSerialized] public static bool kody_ammo_plazmo_up;
    [NonSerialized] public static int eshly_ammo_9mm = 150;
    [NonSerialized] public static int eshly_ammo_775 = 90;
    [NonSerialized] public static int eshly_ammo_plazmo = 51;
    [NonSerialized] public static int eshly_weapon_up = 1;
    [NonSerialized] public static bool eshly_ammo_9mm_up;
    [NonSerialized] public static bool eshly_ammo_775_up;
    [NonSerialized] public static bool eshly_ammo_plazmo_up;
    [NonSerialized] public static int mike_ammo_9mm = 150;
    [NonSerialized] public static int mike_ammo_775 = 90;
    [NonSerialized] public static int mike_ammo_plazmo = 51;
    [NonSerialized] public static int mike_weapon_up = 1;
    [NonSerialized] public static bool mike_ammo_9mm_up;
    [NonSerialized] public static bool mike_ammo_775_up;
    [NonSerialized] public static bool mike_ammo_plazmo_up;
    /// <summary>
    /// These counters start at zero and only increase or reset where other code changes them.
    /// </summary>
    [NonSerialized] public static int total_shot;
    [NonSerialized] public static int total_kill_zomb;
    [NonSerialized] public static int total_damag_in;
    [NonSerialized] public static int total_damag_zomb;
    [NonSerialized] public static int total_hel;
    [NonSerialized] public static int total_dead;
    /// <summary>
    /// Starts at 1, as the weapon_up fields do.
    /// </summary>
    [NonSerialized] public static int kody_weapon_int = 1;
    [NonSerialized] public static int eshly_weapon_int = 1;
    [NonSerialized] public static int mike_weapon_int = 1;
}
