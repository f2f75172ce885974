/*
 * Drives the player camera, mouse commands and the whole on-screen HUD for a three-hero squad,
 * reading and writing the shared state held in @global. Update casts a ray from the mouse each
 * frame. It uses the hit to pick a cursor kind, highlight what is under the mouse and turn left
 * clicks into attack targets on the hero_go components or move targets on the hero_point
 * transforms. It also switches the active hero, skips dead ones, follows that hero with the camera
 * and counts down to the gameover scene once no hero has health left. OnGUI pauses time while the
 * shop or pause menu is open, draws both panels, sells weapon upgrades and draws health bars,
 * portraits, score, coins and the texture cursor. The two methods hand off through cur_Num, which
 * Update sets and OnGUI draws, and clik_push, which OnGUI sets on a purchase and the next Update
 * turns into a sound.
 */
using System;

using UnityEngine;

/// <summary>
/// Public fields are serialized and shown in the Unity inspector, which is where these scene
/// objects and art assets get assigned; Update and OnGUI dereference them and their components
/// without null checks.
/// </summary>
[Serializable]
public class camera_upr : MonoBehaviour {

    public UnityEngine.Transform hero_;

    public UnityEngine.Transform hero_1;

    public UnityEngine.Transform hero_2;

    public UnityEngine.Transform hero_3;

    public int speed = 10;

    public UnityEngine.Texture2D Kursor_cel;

    public UnityEngine.Texture2D Kursor_Pricel;

    public UnityEngine.Texture2D Kursor_Used_;

    public UnityEngine.Texture2D Kody_bar;

    public UnityEngine.Texture2D Eshli_bar;

    public UnityEngine.Texture2D Mike_bar;

    public UnityEngine.Texture2D time_bar;

    public UnityEngine.Texture2D point_bar;

    public UnityEngine.Texture2D skill_bar;

    public UnityEngine.GUIStyle button_skill;

    public UnityEngine.GUIStyle button_menu;

    public UnityEngine.GUIStyle button_all;

    public UnityEngine.GUIStyle button_hero;

    public UnityEngine.GUIStyle coint_st;

    public UnityEngine.Texture2D hero_act;

    public float x_pos;

    public float y_pos;

    /// <summary>
    /// Multiplier for every size and offset in the pause menu and shop panels; the HUD, portraits
    /// and cursor use fixed pixels instead. At 1 the shop background is 512 by 367 pixels, and at 2
    /// it is 1024 by 734.
    /// </summary>
    public float scale_;

    /// <summary>
    /// Move targets for heroes 1 to 3; a click on terra-tagged ground or on a Used_ device sets
    /// their position.
    /// </summary>
    public UnityEngine.Transform hero_point_1;

    public UnityEngine.Transform hero_point_2;

    public UnityEngine.Transform hero_point_3;

    /// <summary>
    /// Objects with an Activ_GO component. Update sets its index to 1 while the mouse is over the
    /// collider named Capsule1, Capsule2 or Capsule3, and to 0 otherwise.
    /// </summary>
    public UnityEngine.GameObject GO_1;

    public UnityEngine.GameObject GO_2;

    public UnityEngine.GameObject GO_3;

    public UnityEngine.GameObject GO_4;

    /// <summary>
    /// Hero objects whose hero_go components receive atake_ and the targets agressor_cel_ or
    /// bochka_cel_ when the player clicks.
    /// </summary>
    public UnityEngine.GameObject hero_1_go;

    public UnityEngine.GameObject hero_2_go;

    public UnityEngine.GameObject hero_3_go;

    /// <summary>
    /// Cursor kind chosen by the raycast: 1 plain, 2 over an agresor tag, 3 over a Used_ tag, 5
    /// over a bochka tag; no code sets 4. OnGUI draws a texture for each kind. On frames where the
    /// ray hits nothing, the value stays as it was.
    /// </summary>
    public int cur_Num = 1;

    public UnityEngine.Texture hp_podlozka;

    public UnityEngine.Texture hp_textur;

    public UnityEngine.Texture dead_pers;

    private string mission_text = "Сatch the fatman";

    public UnityEngine.GUIStyle Text_mission;

    public int bk;

    public UnityEngine.Texture yacheyka;

    /// <summary>
    /// Which shop tab is shown, 1 to 4, set by the four weapon buttons; tab 1 shows only its info
    /// image, with no price or buy button.
    /// </summary>
    public int shop_info = 1;

    public UnityEngine.Texture shop_;

    public UnityEngine.GUIStyle button_pistol;

    public UnityEngine.GUIStyle button_usi;

    public UnityEngine.GUIStyle button_avtomat;

    public UnityEngine.GUIStyle button_plasma;

    public UnityEngine.GUIStyle button_buy;

    public UnityEngine.GUIStyle button_buy_ammo_9mm;

    public UnityEngine.GUIStyle button_buy_ammo_775;

    public UnityEngine.GUIStyle button_buy_ammo_mw;

    public UnityEngine.Texture button_pistol_info;

    public UnityEngine.Texture button_usi_info;

    public UnityEngine.Texture button_avtomat_info;

    public UnityEngine.Texture button_plasma_info;

    public UnityEngine.Texture2D off_buy;

    public UnityEngine.Texture have_buy;

    public UnityEngine.Texture note_buy;

    public UnityEngine.GUIStyle close_;

    /// <summary>
    /// Copy of the active hero's weapon level, taken on each shop pass; a tier can be bought only
    /// when this equals the level just below it.
    /// </summary>
    public int act_bay;

    public UnityEngine.GameObject audio_act;

    public UnityEngine.GameObject audio_free;

    /// <summary>
    /// Set by OnGUI when a buy button is pressed; the next Update plays buy_ once and clears the
    /// flag.
    /// </summary>
    public bool clik_push;

    public UnityEngine.AudioClip buy_;

    public UnityEngine.Texture2D pod_menu_;

    public UnityEngine.GUIStyle button_revers;

    public UnityEngine.GUIStyle button_dalee;

    public UnityEngine.GUIStyle button_to_menu;

    /// <summary>
    /// Seconds left before the gameover scene loads once every hero is at zero health or less. It
    /// counts down only while neither shop nor menu is open, and nothing in this class resets it.
    /// </summary>
    public float time_game_Over = 3;

    /// <summary>
    /// Sets hero_ before the first Update, which reads hero_.position when it moves the camera.
    /// </summary>
    public virtual void Start() {
        hero_ = hero_1;
    }

    public virtual void Update() {
        // Plays the purchase sound flagged by OnGUI, then clears the flag. This sits outside the
        // pause check below, so the sound plays while the shop is still open and time is stopped.
        if (clik_push) audio.PlayOneShot(buy_, @global.sound_volume);
        clik_push = false;
        // Mouse picking, hero switching, camera following and the game-over countdown are all
        // skipped while the shop or pause menu is open, so clicks on those panels give no orders
        // in the world.
        if (!@global.open_shop && !@global.open_menu) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // The rest of this branch needs a collider under the mouse. With no hit, cur_Num, the
            // capsule highlights and the hero orders are left unchanged.
            if (Physics.Raycast(ray, out hit)) {
                // Tags map to cursor kinds; the fourth test falls back to 1 for any other tag,
                // terra included.
                if (hit.collider.CompareTag("agresor")) cur_Num = 2;
                if (hit.collider.CompareTag("bochka")) cur_Num = 5;
                if (hit.collider.CompareTag("Used_")) cur_Num = 3;
                if (!hit.collider.CompareTag("agresor") && !hit.collider.CompareTag("Used_") && !hit.collider.CompareTag("bochka")) cur_Num = 1;
                // There is one enemy block per hero. A click on an agresor while that hero is
                // active sets atake_ and the target; any other click clears atake_. So clicking an
                // enemy with hero 1 active also clears atake_ on heroes 2 and 3.
                if (cur_Num == 2 && @global.hero_activ == 1) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).agressor_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0)) {
                    ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                if (cur_Num == 2 && @global.hero_activ == 2) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).agressor_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0)) {
                    ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                if (cur_Num == 2 && @global.hero_activ == 3) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).agressor_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0)) {
                    ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                // The barrel blocks run after the enemy blocks, so their result wins. Example:
                // with hero 1 active and a bochka clicked, the enemy block first sets atake_
                // false, then this block sets it true and stores bochka_cel_. Their else branch
                // excludes cur_Num 2, so an enemy order given above in the same frame is not
                // cancelled.
                if (cur_Num == 5 && @global.hero_activ == 1) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).bochka_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0) && cur_Num != 2) {
                    ((hero_go)hero_1_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                if (cur_Num == 5 && @global.hero_activ == 2) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).bochka_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0) && cur_Num != 2) {
                    ((hero_go)hero_2_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                if (cur_Num == 5 && @global.hero_activ == 3) {
                    if (Input.GetMouseButtonDown(0)) {
                        ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).atake_ = true;
                        ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).bochka_cel_ = hit.transform;
                    }
                } else if (Input.GetMouseButtonDown(0) && cur_Num != 2) {
                    ((hero_go)hero_3_go.GetComponent(typeof(hero_go))).atake_ = false;
                }
                // Highlights the capsule under the mouse and resets the other two to 0 on each
                // frame the ray hits something.
                if (hit.collider.name == "Capsule1") {
                    ((Activ_GO)GO_1.GetComponent(typeof(Activ_GO))).index = 1;
                } else {
                    ((Activ_GO)GO_1.GetComponent(typeof(Activ_GO))).index = 0;
                }
                if (hit.collider.name == "Capsule2") {
                    ((Activ_GO)GO_2.GetComponent(typeof(Activ_GO))).index = 1;
                } else {
                    ((Activ_GO)GO_2.GetComponent(typeof(Activ_GO))).index = 0;
                }
                if (hit.collider.name == "Capsule3") {
                    ((Activ_GO)GO_3.GetComponent(typeof(Activ_GO))).index = 1;
                } else {
                    ((Activ_GO)GO_3.GetComponent(typeof(Activ_GO))).index = 0;
                }
                // A hovered enemy, barrel or device gets index 1 on its agresor, agresor_ or
                // aparat_ component, which is looked up by type name.
                if (hit.collider.CompareTag("agresor")) {
                    agresor ag = (agresor)hit.collider.gameObject.GetComponent("agresor");
                    ag.index = 1;
                }
                if (hit.collider.CompareTag("bochka")) {
                    agresor_ ag = (agresor_)hit.collider.gameObject.GetComponent("agresor_");
                    ag.index = 1;
                }
                if (hit.collider.CompareTag("Used_")) {
                    aparat_ ap = (aparat_)hit.collider.gameObject.GetComponent("aparat_");
                    ap.index = 1;
                    // Clicking a Used_ device sends the active hero, if its health is above zero,
                    // to the device's own position rather than to the exact hit point.
                    if (Input.GetMouseButtonDown(0)) {
                        if (@global.hero_activ == 1 && @global.hp_kody > 0) hero_point_1.position = hit.collider.gameObject.transform.position;
                        if (@global.hero_activ == 2 && @global.hp_eshly > 0) hero_point_2.position = hit.collider.gameObject.transform.position;
                        if (@global.hero_activ == 3 && @global.hp_mike > 0) hero_point_3.position = hit.collider.gameObject.transform.position;
                    }
                }
                if (Input.GetMouseButtonDown(0)) {
                    // Input.mousePosition.y counts up from the bottom of the screen, so this test
                    // passes only when y is above 91.2. That keeps clicks over the portrait row
                    // from moving anyone. Example: on a 768-pixel screen with y = 50, 676.8 <= 718
                    // holds, so the move is skipped.
                    if (!(((Screen.height - 91.2f) <= Screen.height - Input.mousePosition.y))) {
                        // A terra click sets the active hero's move target to the exact point the
                        // ray hit.
                        if (hit.collider.CompareTag("terra") && @global.hero_activ == 1 && @global.hp_kody > 0) hero_point_1.position = hit.point;
                        if (hit.collider.CompareTag("terra") && @global.hero_activ == 2 && @global.hp_eshly > 0) hero_point_2.position = hit.point;
                        if (hit.collider.CompareTag("terra") && @global.hero_activ == 3) hero_point_3.position = hit.point;
                    }
                    // Clicking a hero's capsule selects that hero unless its health is zero or
                    // less.
                    if (hit.collider.name == "Capsule1" && @global.hp_kody > 0) @global.hero_activ = 1;
                    if (hit.collider.name == "Capsule2" && @global.hp_eshly > 0) @global.hero_activ = 2;
                    if (hit.collider.name == "Capsule3" && @global.hp_mike > 0) @global.hero_activ = 3;
                }
            }
            // Holding key 1, 2 or 3 selects a living hero directly; GetKey is true on every frame
            // the key is held, which only writes the same value again.
            if (Input.GetKey(KeyCode.Alpha1)) {
                if (@global.hp_kody > 0) @global.hero_activ = 1;
            }
            if (Input.GetKey(KeyCode.Alpha2)) {
                if (@global.hp_eshly > 0) @global.hero_activ = 2;
            }
            if (Input.GetKey(KeyCode.Alpha3)) {
                if (@global.hp_mike > 0) @global.hero_activ = 3;
            }
            // hero_ is chosen from hero_activ before dead heroes are skipped below, so after a
            // skip the camera keeps the old target for one more frame.
            if (@global.hero_activ == 1) {
                hero_ = hero_1;
            }
            if (@global.hero_activ == 2) {
                hero_ = hero_2;
            }
            if (@global.hero_activ == 3) {
                hero_ = hero_3;
            }
            // Skips dead heroes in the order 1, 2, 3, 1, with one pass each. Example: with hero 1
            // active, hp_kody and hp_eshly at 0 and hp_mike above 0, the first line moves to 2,
            // the second to 3, and 3 stays. If all three are dead, the pass ends on 1.
            if (@global.hero_activ == 1 && @global.hp_kody <= 0) @global.hero_activ = 2;
            if (@global.hero_activ == 2 && @global.hp_eshly <= 0) @global.hero_activ = 3;
            if (@global.hero_activ == 3 && @global.hp_mike <= 0) @global.hero_activ = 1;
            // Once every hero's health is zero or less, time_game_Over drops by the frame time;
            // from the default 3, the gameover scene loads about three seconds later.
            if (@global.hp_kody <= 0 && @global.hp_eshly <= 0 && @global.hp_mike <= 0) {
                time_game_Over -= Time.deltaTime;
                if (!(time_game_Over > 0)) Application.LoadLevel("gameover");
            }
            // Vector3.Slerp with factor 0.1 moves the camera only part of the way toward the hero
            // on each frame. The camera trails the hero instead of snapping to it, and how fast it
            // catches up depends on the frame rate.
            if (@global.hero_activ != 0) transform.position = Vector3.Slerp(transform.position, hero_.position, 0.1f);
            // While the middle mouse button is held, horizontal mouse motion turns the camera
            // about the vertical axis by twice the axis value per frame, and the cursor is locked;
            // releasing the button unlocks it.
            if (Input.GetMouseButton(2)) {
                transform.Rotate(0, Input.GetAxis("Mouse X") * 2, 0);
                Screen.lockCursor = (true);
            } else Screen.lockCursor = (false);
        }
        // These toggles run whether or not the game is paused, so Escape and Z both open and close
        // their panels; GetKeyUp is true only on the frame the key is released.
        if (Input.GetKeyUp(KeyCode.Escape)) @global.open_menu = !@global.open_menu;
        if (Input.GetKeyUp(KeyCode.Z)) @global.open_shop = !@global.open_shop;
        // Holding left Control and releasing B adds 1000 coins.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKeyUp(KeyCode.B)) @global.coint += 1000;
    }

    /// <summary>
    /// Runs once per GUI event, so it can run several times in one frame. Controls drawn later
    /// appear on top, which is why the hero frames, portraits and cursor come after the panels and
    /// bars.
    /// </summary>
    public virtual void OnGUI() {
        // The bottom-right button toggles the shop. Input.ResetInputAxes clears the input state
        // for the frame, so the same click is not also read by Update's raycast as a command in
        // the world.
        if (GUI.Button(new UnityEngine.Rect(((Screen.width - 60)), ((Screen.height - 65)), (55), (55)), string.Empty, button_skill)) {
            Input.ResetInputAxes();
            @global.open_shop = !@global.open_shop;
        }
        // Time.timeScale 0 stops scaled time, so Time.deltaTime is 0 while either panel is open;
        // it returns to 1 on the first GUI pass after both panels close.
        if (@global.open_shop || @global.open_menu) Time.timeScale = (0); else Time.timeScale = (1);
        // Pause menu: a centred 256 by 89 background scaled by scale_. Its first button closes the
        // menu, the second reloads the level and the third loads the menu scene.
        if (@global.open_menu) {
            GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (128 * scale_)), ((Screen.height / 2) - (44 * scale_)), (256 * scale_), (89 * scale_)), pod_menu_);
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - (116 * scale_)), ((Screen.height / 2) - (22 * scale_)), (57.52809f * scale_), (57.52809f * scale_)), string.Empty, button_dalee)) @global.open_menu = false;
            // Resets global state before Application.LoadLevel, so the reloaded scene starts from
            // these values.
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - (31 * scale_)), ((Screen.height / 2) - (22 * scale_)), (57.52809f * scale_), (57.52809f * scale_)), string.Empty, button_revers)) {
                // On lvl_1 the state returns to fixed starting values: 100 health for each hero,
                // max health of 100, 75 and 150, ammo counts of 150, 90 and 51, and weapon level 1
                // for all three heroes.
                if (Application.loadedLevelName == "lvl_1") {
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
                } else {
                    // On any other level the state is read back from PlayerPrefs under keys that
                    // match the field names. PlayerPrefs.GetInt returns 0 for a key that was never
                    // saved, so any such value would start at 0.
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
                }
                // Reloads the current scene by index. timeScale is not touched here; it stays 0
                // until an OnGUI pass finds both panels closed.
                Application.LoadLevel(Application.loadedLevel);
            }
            // Sets Time.timeScale to 1 directly, because loading another scene does not change
            // timeScale, and the pause would otherwise carry into the menu scene.
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (48 * scale_)), ((Screen.height / 2) - (22 * scale_)), (57.52809f * scale_), (57.52809f * scale_)), string.Empty, button_to_menu)) {
                @global.open_menu = false;
                Time.timeScale = 1;
                Application.LoadLevel("menu");
            }
        }
        // Shop: four tab buttons on the right set shop_info, and a close button hides the panel.
        // The left side shows the chosen weapon's info and, for tabs 2 to 4, its price and a buy
        // button.
        if (@global.open_shop) {
            GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (256 * scale_)), ((Screen.height / 2) - (183 * scale_)), (512 * scale_), (367 * scale_)), shop_);
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (12 * scale_)), ((Screen.height / 2) - (106 * scale_)), (188.37837f * scale_), (55.135136f * scale_)), string.Empty, button_pistol)) shop_info = 1;
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (12 * scale_)), ((Screen.height / 2) - (44 * scale_)), (188.37837f * scale_), (55.135136f * scale_)), string.Empty, button_usi)) shop_info = 2;
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (12 * scale_)), ((Screen.height / 2) + (20 * scale_)), (188.37837f * scale_), (55.135136f * scale_)), string.Empty, button_avtomat)) shop_info = 3;
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (12 * scale_)), ((Screen.height / 2) + (80 * scale_)), (188.37837f * scale_), (55.135136f * scale_)), string.Empty, button_plasma)) shop_info = 4;
            if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((Screen.height / 2) - (180 * scale_)), (66 * scale_), (72 * scale_)), string.Empty, close_)) @global.open_shop = false;
            // Row n gets a have_buy mark when the active hero's weapon level is above n minus one,
            // and a note_buy mark otherwise. Example: level 2 marks rows 1 and 2 as owned and rows
            // 3 and 4 as not owned.
            if (@global.hero_activ == 1 && @global.kody_weapon_up > 0) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up > 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up > 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up > 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up < 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up < 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up < 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 1 && @global.kody_weapon_up < 4) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up > 0) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up > 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up > 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up > 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up < 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up < 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up < 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 2 && @global.eshly_weapon_up < 4) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up > 0) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up > 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up > 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up > 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), have_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up < 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (106 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up < 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) - (44 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up < 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (20 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            if (@global.hero_activ == 3 && @global.mike_weapon_up < 4) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + (180 * scale_)), ((((Screen.height / 2) + (80 * scale_)) + (12 * scale_))), (36 * scale_), (37 * scale_)), note_buy);
            // act_bay follows whichever hero is active, so the buy checks below apply to the
            // current selection.
            if (@global.hero_activ == 1) act_bay = @global.kody_weapon_up;
            if (@global.hero_activ == 2) act_bay = @global.eshly_weapon_up;
            if (@global.hero_activ == 3) act_bay = @global.mike_weapon_up;
            if (shop_info == 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (177 * scale_)), ((Screen.height / 2) - (75 * scale_)), (163.42857f * scale_), (178.85715f * scale_)), button_pistol_info);
            // Tab 2 costs 750 and needs level 1. The buy button appears only with enough coins and
            // that level; otherwise off_buy is drawn in its place. Example: with 1000 coins at
            // level 1, a click sets level 2 and leaves 250 coins.
            if (shop_info == 2) {
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (186 * scale_)), ((Screen.height / 2) - (75 * scale_)), (182.28572f * scale_), (158.85715f * scale_)), button_usi_info);
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (105 * scale_)), (100 * scale_), (20 * scale_)), "Price: 750Z");
                if (@global.coint >= 750 && act_bay == 1) {
                    if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (130 * scale_)), (79.14286f * scale_), (34 * scale_)), string.Empty, button_buy)) {
                        // The sound is flagged before any level check. Only the active hero whose
                        // level still matches is upgraded and charged, so one click buys at most
                        // one tier.
                        clik_push = true;
                        if (@global.hero_activ == 1 && @global.kody_weapon_up == 1) {
                            @global.kody_weapon_up = 2;
                            @global.coint -= 750;
                        }
                        if (@global.hero_activ == 2 && @global.eshly_weapon_up == 1) {
                            @global.eshly_weapon_up = 2;
                            @global.coint -= 750;
                        }
                        if (@global.hero_activ == 3 && @global.mike_weapon_up == 1) {
                            @global.mike_weapon_up = 2;
                            @global.coint -= 750;
                        }
                    }
                } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (127 * scale_)), (92 * scale_), (39 * scale_)), off_buy);
            }
            // Tab 3 costs 1500 and raises level 2 to 3; tab 4 below costs 2200 and raises level 3
            // to 4. Tiers can only be bought in order.
            if (shop_info == 3) {
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (177 * scale_)), ((Screen.height / 2) - (75 * scale_)), (153.14285f * scale_), (157.71428f * scale_)), button_avtomat_info);
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (105 * scale_)), (100 * scale_), (20 * scale_)), "Price: 1500Z");
                if (@global.coint >= 1500 && act_bay == 2) {
                    if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (130 * scale_)), (79.14286f * scale_), (34 * scale_)), string.Empty, button_buy)) {
                        clik_push = true;
                        if (@global.hero_activ == 1 && @global.kody_weapon_up == 2) {
                            @global.kody_weapon_up = 3;
                            @global.coint -= 1500;
                        }
                        if (@global.hero_activ == 2 && @global.eshly_weapon_up == 2) {
                            @global.eshly_weapon_up = 3;
                            @global.coint -= 1500;
                        }
                        if (@global.hero_activ == 3 && @global.mike_weapon_up == 2) {
                            @global.mike_weapon_up = 3;
                            @global.coint -= 1500;
                        }
                    }
                } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (127 * scale_)), (92 * scale_), (39 * scale_)), off_buy);
            }
            if (shop_info == 4) {
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (186 * scale_)), ((Screen.height / 2) - (75 * scale_)), (165.14285f * scale_), (197.71428f * scale_)), button_plasma_info);
                GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (105 * scale_)), (100 * scale_), (20 * scale_)), "Price: 2200Z");
                if (@global.coint >= 2200 && act_bay == 3) {
                    if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (130 * scale_)), (79.14286f * scale_), (34 * scale_)), string.Empty, button_buy)) {
                        clik_push = true;
                        if (@global.hero_activ == 1 && @global.kody_weapon_up == 3) {
                            @global.kody_weapon_up = 4;
                            @global.coint -= 2200;
                        }
                        if (@global.hero_activ == 2 && @global.eshly_weapon_up == 3) {
                            @global.eshly_weapon_up = 4;
                            @global.coint -= 2200;
                        }
                        if (@global.hero_activ == 3 && @global.mike_weapon_up == 3) {
                            @global.mike_weapon_up = 4;
                            @global.coint -= 2200;
                        }
                    }
                } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - (140 * scale_)), ((Screen.height / 2) + (127 * scale_)), (92 * scale_), (39 * scale_)), off_buy);
            }
        }
        // Each hero panel is a 200 by 131.2 frame at half the screen width minus 360, minus 100
        // and plus 160. The health bar inside it is up to 70 pixels wide, scaled by current over
        // max health: 100 of 100 gives 70, and 0 gives an empty bar.
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 360, (Screen.height - 131.2f), (200), (131.2f)), hp_podlozka);
        GUI.DrawTexture(new UnityEngine.Rect(((Screen.width / 2) - 284), ((Screen.height - 68)), Mathf.Ceil((70 * @global.hp_kody) / @global.max_hp_kody), (23)), hp_textur);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 100, (Screen.height - 131.2f), (200), (131.2f)), hp_podlozka);
        GUI.DrawTexture(new UnityEngine.Rect(((Screen.width / 2) - 24), ((Screen.height - 68)), Mathf.Ceil((70 * @global.hp_eshly) / @global.max_hp_eshly), (23)), hp_textur);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) + 160, (Screen.height - 131.2f), (200), (131.2f)), hp_podlozka);
        GUI.DrawTexture(new UnityEngine.Rect(((Screen.width / 2) + 236), ((Screen.height - 68)), Mathf.Ceil((70 * @global.hp_mike) / @global.max_hp_mike), (23)), hp_textur);
        // The system cursor is hidden on every GUI pass because a texture cursor is drawn at the
        // end.
        Screen.showCursor = (false);
        // The bottom-left button toggles the pause menu, clearing input first the same way as the
        // shop button.
        if (GUI.Button(new UnityEngine.Rect(10, (Screen.height - 60), (55), (55)), string.Empty, button_menu)) {
            Input.ResetInputAxes();
            @global.open_menu = !@global.open_menu;
        }
        // Top-left mission box, score from @global.point at top centre and coins from
        // @global.coint at top right; each number becomes text by being joined to an empty string.
        GUI.Label(new UnityEngine.Rect(10, 10, (266.66666f), (72.666664f)), time_bar);
        GUI.TextArea(new UnityEngine.Rect(20, 20, (266.66666f), (147.33333f)), mission_text, bk++, Text_mission);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 93, 0, (187), (60)), point_bar);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 150, -4, (187), (60)), string.Empty + @global.point, coint_st);
        GUI.Label(new UnityEngine.Rect((Screen.width - 187), 0, (187), (60)), skill_bar);
        GUI.Label(new UnityEngine.Rect((Screen.width - 237), -4, (187), (60)), string.Empty + @global.coint, coint_st);
        // The hero frame textures are drawn over the background frames and health bars at the same
        // three positions.
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 360, (Screen.height - 131.2f), (200), (131.2f)), Kody_bar);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) - 100, (Screen.height - 131.2f), (200), (131.2f)), Eshli_bar);
        GUI.Label(new UnityEngine.Rect((Screen.width / 2) + 160, (Screen.height - 131.2f), (200), (131.2f)), Mike_bar);
        // For each hero: if dead, dead_pers is shown; if alive and active, the hero_act marker is
        // shown; if alive and not active, a button selects that hero. These sit in the bottom 91.2
        // pixels, the band where Update ignores terra clicks.
        if (@global.hp_kody > 0) {
            if (@global.hero_activ == 1) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - 347), (Screen.height - 91.2f), (69.2f), (69.2f)), hero_act); else if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - 350), (Screen.height - 91.2f), (69.2f), (69.2f)), string.Empty, button_hero)) @global.hero_activ = 1;
        } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - 349), (Screen.height - 84.8f), (69.2f), (69.2f)), dead_pers);
        if (@global.hp_eshly > 0) {
            if (@global.hero_activ == 2) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - 87), (Screen.height - 91.2f), (69.2f), (69.2f)), hero_act); else if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) - 90), (Screen.height - 91.2f), (69.2f), (69.2f)), string.Empty, button_hero)) @global.hero_activ = 2;
        } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) - 88), (Screen.height - 84.8f), (69.2f), (69.2f)), dead_pers);
        if (@global.hp_mike > 0) {
            if (@global.hero_activ == 3) GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + 173), (Screen.height - 91.2f), (69.2f), (69.2f)), hero_act); else if (GUI.Button(new UnityEngine.Rect(((Screen.width / 2) + 170), (Screen.height - 91.2f), (69.2f), (69.2f)), string.Empty, button_hero)) @global.hero_activ = 3;
        } else GUI.Label(new UnityEngine.Rect(((Screen.width / 2) + 171), (Screen.height - 84.8f), (69.2f), (69.2f)), dead_pers);
        // GUI space puts y = 0 at the top, while Input.mousePosition puts it at the bottom, hence
        // Screen.height minus the mouse y. The plain cursor has its corner at the mouse. The other
        // kinds are moved back by 27 and 28 pixels, about half their 54 by 57 size, so they sit
        // centred on it, and kind 5 reuses the crosshair of kind 2.
        if (cur_Num == 1) GUI.Label(new UnityEngine.Rect(Input.mousePosition.x, (Screen.height - Input.mousePosition.y), (54), (57)), Kursor_cel);
        if (cur_Num == 2) GUI.Label(new UnityEngine.Rect(Input.mousePosition.x - 27, ((Screen.height - Input.mousePosition.y) - 28), (54), (57)), Kursor_Pricel);
        if (cur_Num == 5) GUI.Label(new UnityEngine.Rect(Input.mousePosition.x - 27, ((Screen.height - Input.mousePosition.y) - 28), (54), (57)), Kursor_Pricel);
        if (cur_Num == 3) GUI.Label(new UnityEngine.Rect(Input.mousePosition.x - 27, ((Screen.height - Input.mousePosition.y) - 28), (54), (57)), Kursor_Used_);
    }
}
