/*
 * Drives the menu, splash, intro and game-over scripts through the World calls and checks which
 * scene gets loaded, which globals change and what the GUI draws. Most tests start from
 * World.New(), build the menu with Program.Menu() or a single scripted object, tap buttons by
 * name, press keys and advance time with World.Run. Tests that touch files run inside a fresh
 * temporary folder. The save tests write lines to PlayerPrefs.path for the menu to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The splash, the menu, the intro and the game-over screen.
public class MenuTests
{
    /// <summary>
    /// Snapshot of every public static field of global by name, so two snapshots compare field by
    /// field.
    /// </summary>
    static Dictionary<string, object> Globals() { return typeof(global).GetFields(BindingFlags.Public | BindingFlags.Static).ToDictionary(f => f.Name, f => f.GetValue(null)); }

    /// <summary>
    /// Runs the action with the current directory switched to a new temporary folder, so relative
    /// paths such as logo/... and play.url resolve there. The old directory is restored in finally
    /// even when an assertion throws.
    /// </summary>
    static void InTempFolder(Action<string> run)
    {
        string was = Environment.CurrentDirectory, dir = Directory.CreateTempSubdirectory().FullName;
        Environment.CurrentDirectory = dir;
        try { run(dir); }
        finally { Environment.CurrentDirectory = was; }
    }

    /// <summary>
    /// Every int global is set to 7 and three flags to true before new_game_. That must put the
    /// whole table back to its values right after World.New and load muvik_1.
    /// </summary>
    [Fact]
    public void New_game_puts_every_global_back_and_loads_the_first_level()
    {
        World.New();
        Dictionary<string, object> start = Globals();
        foreach (FieldInfo f in typeof(global).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int))) f.SetValue(null, 7);
        global.open_shop = global.open_menu = global.act_kody = true;
        Program.Menu();
        World.Tap("play_");
        World.Tap("new_game_");
        Assert.Equal(start, Globals());
        Assert.Equal("muvik_1", Application.loadedLevelName);
    }

    /// <summary>
    /// A 640×480 fullscreen setting ends as a 1024×768 window. Each image stays 3 s: the first past
    /// 2.9 s, the second past 5.9 s, and logo loads between 5.9 s and 6.1 s. With the first file
    /// gone the second shows at once and logo loads within 3.1 s.
    /// </summary>
    [Fact]
    public void Splash_shows_each_image_for_its_time_in_a_1024_by_768_window_then_loads_logo()
    {
        InTempFolder(dir =>
        {
            Directory.CreateDirectory("logo");
            File.WriteAllBytes("logo/GT_1042x768.jpg", new byte[] { 1 });
            File.WriteAllBytes("logo/fgd1024.jpg", new byte[] { 2 });
            World.New();
            Screen.SetResolution(640, 480, true);
            World.Obj("splash").AddComponent<reclam_n>();
            World.Run(2.9f);
            Assert.Equal((1024, 768, false), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.Equal("GT_1042x768.jpg", GUI.drawn.Single().what);
            World.Run(0.2f);
            Assert.Equal("fgd1024.jpg", GUI.drawn.Single().what);
            World.Run(2.8f);
            Assert.Equal("", Application.loadedLevelName);
            World.Run(0.2f);
            Assert.Equal("logo", Application.loadedLevelName);

            File.Delete("logo/GT_1042x768.jpg");
            World.New();
            World.Obj("splash").AddComponent<reclam_n>();
            World.Run(0.1f);
            Assert.Equal("fgd1024.jpg", GUI.drawn.Single().what);
            World.Run(3);
            Assert.Equal("logo", Application.loadedLevelName);
        });
    }

    [Fact]
    public void Quit_link_outlives_a_level_load_and_opens_play_url_only_when_it_exists()
    {
        // One pass runs with play.url present and one without. After new_game_ leaves the menu
        // scene, q_to_url is still there, and on Application.Quit the host stops; the file is
        // opened only in the first pass.
        InTempFolder(dir =>
        {
            foreach (bool present in new[] { true, false })
            {
                if (present) File.WriteAllText("play.url", "[InternetShortcut]");
                else File.Delete("play.url");
                World.New();
                Program.Menu();
                World.Tap("play_");
                World.Tap("new_game_");
                Assert.NotNull(GameObject.Find("q_to_url"));
                Assert.Null(GameObject.Find("menu"));
                Application.Quit();
                World.Run(0.02f);
                Assert.True(Host.stopped);
                Assert.Equal(present ? "play.url" : null, Application.openedURL);
            }
        });
    }

    /// <summary>
    /// Each of the three buttons hides play_, shows its panel and plays click_, and close_ brings
    /// play_ back. audio.played is cleared before each tap so a sound left from the last pass can't
    /// satisfy the check.
    /// </summary>
    [Fact]
    public void Menu_buttons_open_their_panels_close_returns_each_click_sounds_and_the_cursor_follows()
    {
        World.New();
        _menu menu = Program.Menu();
        foreach ((string button, string panel) in new[] { ("play_", "game_vibor_win_"), ("info_", "info_str"), ("option_", "option_str") })
        {
            menu.audio.played = null;
            World.Tap(button);
            Assert.True(World.Showed(panel));
            Assert.False(World.Showed("play_"));
            Assert.Same(menu.click_, menu.audio.played);
            World.Tap("close_");
            Assert.True(World.Showed("play_"));
        }
        // The cursor follows the mouse with y flipped from bottom-up to top-down: mouse y 500
        // draws at 268.
        Input.mousePosition = new Vector3(300, 500, 0);
        World.Run(0.02f);
        Rect cursor = World.Shown("Kursor_").rect;
        Assert.Equal((300f, 268f), (cursor.x, cursor.y));
    }

    [Fact]
    public void Options_sliders_set_the_volumes_and_the_buttons_switch_the_screen_mode()
    {
        World.New();
        Program.Menu();
        World.Tap("option_");
        List<Drawn> bars = GUI.drawn.Where(d => d.kind == "HorizontalScrollbar").ToList();
        // The clicks land a quarter and three quarters along the two scrollbars, 20 into each bar,
        // and set sound_volume to 0.25 and music_volume to 0.75.
        World.Click(bars[0].rect.x + bars[0].rect.width / 4, bars[0].rect.y + 20);
        World.Click(bars[1].rect.x + bars[1].rect.width * 3 / 4, bars[1].rect.y + 20);
        Assert.Equal(0.25f, global.sound_volume, 2);
        Assert.Equal(0.75f, global.music_volume, 2);
        World.Tap("full_");
        Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
        World.Tap("wind_");
        Assert.False(Screen.fullScreen);
    }

    /// <summary>
    /// While AUS_ is open, exit_ goes back to the main buttons without stopping the host; only Yes_
    /// quits.
    /// </summary>
    [Fact]
    public void Exit_panel_goes_back_with_one_button_and_quits_with_yes()
    {
        World.New();
        Program.Menu();
        World.Tap("exit_");
        Assert.True(World.Showed("AUS_"));
        World.Tap("exit_");
        Assert.True(World.Showed("play_"));
        Assert.False(Host.stopped);
        World.Tap("exit_");
        World.Tap("Yes_");
        Assert.True(Host.stopped);
    }

    /// <summary>
    /// Without a save, old_game_ loads nothing and hp_kody stays 100; with one, the listed globals
    /// and the level named by name_lvl_save come from it.
    /// </summary>
    [Fact]
    public void Continue_takes_the_globals_and_level_from_the_save_and_does_nothing_without_one()
    {
        World.New();
        Program.Menu();
        World.Tap("play_");
        World.Tap("old_game_");
        Assert.Equal("", Application.loadedLevelName);
        Assert.Equal(100, global.hp_kody);

        World.New();
        File.WriteAllLines(PlayerPrefs.path, new[] { "point=40", "hp_kody=30", "hp_eshly=20", "eshly_ammo_9mm=77", "name_lvl_save=lvl_2" });
        Program.Menu();
        World.Tap("play_");
        World.Tap("old_game_");
        Assert.Equal((40, 30, 20, 77), (global.point, global.hp_kody, global.hp_eshly, global.eshly_ammo_9mm));
        Assert.Equal("lvl_2", Application.loadedLevelName);
    }

    /// <summary>
    /// Over 1000 frames rnd must take 5 to 21 distinct values, and each frame the bools follow it:
    /// a below 100, w above 100, d above 300, so 150 sets only w and 400 sets w and d.
    /// </summary>
    [Fact]
    public void Menu_life_sets_random_animator_bools_and_plays_audio_at_the_global_volumes()
    {
        World.New();
        GameObject hero = World.Obj("hero");
        rnd_menu rnd = hero.AddComponent<rnd_menu>();
        Animator animator = rnd.animator_ = hero.AddComponent<Animator>();
        AudioSource music = World.Obj("music").AddComponent<AudioSource>(), sounds = World.Obj("sounds").AddComponent<AudioSource>();
        music.clip = new AudioClip();
        sounds.clip = new AudioClip();
        music.gameObject.AddComponent<musik>();
        sounds.gameObject.AddComponent<sound>();
        HashSet<int> rolls = new HashSet<int>();
        for (int i = 0; i < 1000; i++)
        {
            World.Run(0.02f);
            rolls.Add(rnd.rnd);
            Assert.Equal((rnd.rnd < 100, rnd.rnd > 100, rnd.rnd > 300), (animator.GetBool("a"), animator.GetBool("w"), animator.GetBool("d")));
        }
        Assert.InRange(rolls.Count, 5, 21);
        Assert.Same(music.clip, music.played);
        Assert.Same(sounds.clip, sounds.played);
        // Both clips start playing at once; after the change, music_volume 1 gives a music volume
        // of 0.8, and sound_volume 0.2 gives sounds 0.2.
        Assert.Equal((0.4f, 0.5f), (music.volume, sounds.volume));
        global.music_volume = 1;
        global.sound_volume = 0.2f;
        World.Run(0.02f);
        Assert.Equal((0.8f, 0.2f), (music.volume, sounds.volume));
    }

    /// <summary>
    /// Puts the intro van at x -3 with a collider and wires ten caption objects into van_muw's
    /// fields text_1 to text_10 by reflection, returning them in order.
    /// </summary>
    static GameObject Van(out GameObject[] captions)
    {
        GameObject van = World.Obj("van", -3, 0, 0);
        van.AddComponent<Collider>();
        van_muw intro = World.Add<van_muw>(van);
        captions = Enumerable.Range(1, 10).Select(i => World.Obj("caption")).ToArray();
        for (int i = 0; i < 10; i++) typeof(van_muw).GetField("text_" + (i + 1)).SetValue(intro, captions[i]);
        return van;
    }

    /// <summary>
    /// With time_period 1, the first second neither moves the van nor shows a caption; the fade
    /// reads alpha 0.5 and anim_finish has rolled to 100 with an unequal scale.
    /// </summary>
    [Fact]
    public void Intro_runs_its_captions_in_turn_fades_and_loads_help()
    {
        World.New();
        GameObject[] captions;
        GameObject van = Van(out captions);
        van.GetComponent<van_muw>().time_period = 1;
        GameObject dark = World.Obj("dark", 0, 10, 0);
        dark.AddComponent<Renderer>();
        dark.AddComponent<zatemnenie>();
        anim_finish finish = World.Obj("finish", 0, 20, 0).AddComponent<anim_finish>();
        World.Run(1);
        Assert.Equal(-3, van.transform.position.x, 1);
        Assert.All(captions, c => Assert.False(c.activeSelf));
        Assert.Equal(0.5f, dark.renderer.material.color.a, 1);
        Assert.Equal(100, finish.transform.eulerAngles.z, 0);
        Assert.NotEqual(finish.transform.localScale.x, finish.transform.localScale.y);

        // A collider dropped on the van starts the captions. Each frame records which single
        // caption shows, and after the first 40 frames it must match the static text_number while
        // that is 10 or less; the loop ends when a level loads or after 1000 frames.
        World.Obj("driver", -3, 0, 0).AddComponent<Collider>();
        List<int> shown = new List<int>();
        while (Application.loadedLevelName == "" && shown.Count < 1000)
        {
            World.Run(0.02f);
            shown.Add(captions.Count(c => c.activeSelf) == 1 ? Array.FindIndex(captions, c => c.activeSelf) + 1 : 0);
            if (van_muw.text_number <= 10) Assert.True(shown.Last() == van_muw.text_number || shown.Count < 40);
        }
        // Captions 1 to 10 each appear, the middle ones 2..9 for 49 to 52 frames each, about 1 s
        // at time_period 1, and the fade is full when help loads.
        Assert.Equal(Enumerable.Range(1, 10), shown.Where(n => n > 0).Distinct());
        Assert.All(Enumerable.Range(2, 8), n => Assert.InRange(shown.Count(s => s == n), 49, 52));
        Assert.Equal("help", Application.loadedLevelName);
        Assert.Equal(1, dark.renderer.material.color.a);

        World.New();
        Van(out captions);
        // Pressing W skips the intro straight to help.
        World.Press(KeyCode.W);
        Assert.Equal("help", Application.loadedLevelName);
    }

    [Fact]
    public void Game_over_goes_back_to_the_menu_after_its_time_on_any_key_or_on_its_button()
    {
        // Way 0 waits: no level by 9.9 s, menu by 10.1 s. Way 1 presses a key and way 2 taps
        // button_exit, each after 0.1 s.
        foreach (int way in new[] { 0, 1, 2 })
        {
            World.New();
            World.Add<gameover>(World.Obj("game over"));
            World.Run(way == 0 ? 9.9f : 0.1f);
            Assert.Equal("", Application.loadedLevelName);
            if (way == 0) World.Run(0.2f);
            if (way == 1) World.Press(KeyCode.W);
            if (way == 2) World.Tap("button_exit");
            Assert.Equal("menu", Application.loadedLevelName);
        }
    }
}
