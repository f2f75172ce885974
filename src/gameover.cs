/*
 * Shows a game-over picture, an exit button and a custom cursor, then loads the scene name_to once
 * the timer runs out, a key is held or the button is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class gameover : MonoBehaviour {

    public Texture2D game_over_;
    public GUIStyle button_exit;
    public Texture2D Kursor_;
    public float scale_ = 1.5f;
    public string name_to = "menu";
    public float _time = 10f;

    public void Update() {
        _time -= Time.deltaTime;
        if (!(_time >= 0)) Application.LoadLevel(name_to);
        if (Input.anyKey) Application.LoadLevel(name_to);
    }

    public void OnGUI() {
        Screen.showCursor = false;
        // Offsetting by half of 512 by 414 keeps the picture centered; at scale 1.5 it is 768 by
        // 621.
        GUI.Label(new Rect(Screen.width / 2 - 256 * scale_, Screen.height / 2 - 207 * scale_, 512 * scale_, 414 * scale_), game_over_);
        if (GUI.Button(new Rect(Screen.width - 62.022472f * scale_, Screen.height - 62.022472f * scale_, 57.52809f * scale_, 57.52809f * scale_), string.Empty, button_exit)) Application.LoadLevel(name_to);
        // Mouse y counts from the bottom but GUI y from the top, hence the flip.
        GUI.Label(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 64.347824f, 47.826088f), Kursor_);
    }
}
