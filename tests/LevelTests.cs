/*
 * Drives a built level through the World calls and checks how heroes, zombies, weapons, pickups,
 * the shop, the pause menu and the HUD respond. Each test builds its scene with new Level(...) or
 * World.New(), then feeds input with Press, Click, Hover and Tap, or by setting Input and global
 * fields directly. It advances simulated time with World.Run in fixed steps. Results are read back
 * from component fields, the static global fields, the entries GUI.drawn recorded, and clones
 * found by name or tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The level, through the scripts as it joins them.
public class LevelTests
{
    /// <summary>
    /// Builds a ground point from x and z with y fixed at -0.45; walk targets set by clicking such
    /// a point keep that exact height, which is why points[0] can be compared with Assert.Equal.
    /// </summary>
    static Vector3 At(float x, float z) { return new Vector3(x, -0.45f, z); }

    // Within that distance on the ground, whatever the heights.
    static void Near(Vector3 a, Vector3 b, float within)
    {
        // Both points are flattened to y 0 first, so a hero standing at its own height still
        // passes when its x and z are within range.
        Assert.InRange(Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z)), 0, within);
    }

    /// <summary>
    /// hero_activ counts from 1 while heroes is indexed from 0: Alpha2 selects 2, clicking
    /// heroes[2] selects 3, and the portrait button selects 1. The second half checks that a dead
    /// hero can't be chosen, and that losing the active one moves the choice to a living one.
    /// </summary>
    [Fact]
    public void Keys_clicks_and_portraits_choose_a_living_hero_and_the_rig_follows_and_turns()
    {
        Level level = new Level();
        World.Run(0.1f);
        World.Press(KeyCode.Alpha2);
        Assert.Equal(2, global.hero_activ);
        World.Click(level.heroes[2].transform.position);
        Assert.Equal(3, global.hero_activ);
        World.Tap("button_hero");
        Assert.Equal(1, global.hero_activ);

        // Hovering swaps the hero's shared material to the one named lit, and moving the mouse to
        // empty ground at (0,5) swaps it back to plain.
        World.Hover(level.heroes[1].transform.position);
        Assert.Equal("lit", level.heroes[1].renderer.sharedMaterial.name);
        World.Hover(At(0, 5));
        Assert.Equal("plain", level.heroes[1].renderer.sharedMaterial.name);

        // Three seconds let the rig settle within 0.1 of heroes[0], which is hero 1, the one
        // chosen by the tap.
        World.Run(3);
        Near(level.rig.transform.position, level.heroes[0].transform.position, 0.1f);
        // Holding mouse button index 2 with mouseX at 5 for one 0.02 s frame turns the rig to a
        // yaw of 10 degrees and locks the cursor.
        Input.buttons[2] = true;
        Input.mouseX = 5;
        World.Run(0.02f);
        Assert.Equal(10, level.rig.transform.eulerAngles.y, 3);
        Assert.True(Screen.lockCursor);

        // With heroes[1] at hp 0, pressing Alpha2 leaves hero 1 active and the HUD draws
        // dead_pers; once heroes[0] dies too, the choice falls to hero 3, the only one alive.
        level.heroes[1].hp = 0;
        World.Run(0.1f);
        World.Press(KeyCode.Alpha2);
        Assert.Equal(1, global.hero_activ);
        Assert.True(World.Showed("dead_pers"));
        level.heroes[0].hp = 0;
        World.Run(0.1f);
        Assert.Equal(3, global.hero_activ);
    }

    /// <summary>
    /// The click at screen (500, 740) lands on the HUD, so the walk point stays at (1,4). Until F
    /// is pressed heroes[1] holds at (3,0); after F it closes to within 3 of the leader, and a
    /// longer walk to (0,13) brings heroes[2] within 10.
    /// </summary>
    [Fact]
    public void A_click_on_the_ground_walks_the_hero_there_not_one_in_the_HUD_and_the_others_follow()
    {
        Level level = new Level();
        World.Run(0.1f);
        World.Click(At(1, 4));
        Assert.Equal(At(1, 4), level.points[0].position);
        World.Click(500, 740);
        Assert.Equal(At(1, 4), level.points[0].position);
        World.Run(2);
        Near(At(1, 4), level.heroes[0].transform.position, 0.05f);
        Near(At(3, 0), level.heroes[1].transform.position, 0.05f);
        World.Press(KeyCode.F);
        World.Run(2);
        Near(level.heroes[1].transform.position, level.heroes[0].transform.position, 3);

        World.Click(At(0, 13));
        World.Run(5);
        Near(level.heroes[2].transform.position, level.heroes[0].transform.position, 10);
    }

    /// <summary>
    /// The hero stands at (-4, 0.1, -3) and the mouse rests on (0,-3), straight along +x, so it
    /// turns to yaw 90. W for 0.5 s carries it from x -4 to -1.5, 5 units a second; A for 0.2 s
    /// then moves z from -3 to about -2, its left side while it faces +x.
    /// </summary>
    [Fact]
    public void The_platform_hero_turns_to_the_mouse_and_walks_with_WASD()
    {
        new Level();
        GameObject hero = World.Obj("platform hero", -4, 0.1f, -3);
        Hero_go_platform walk = hero.AddComponent<Hero_go_platform>();
        walk.hero_point = World.Obj("aim").transform;
        World.Hover(At(0, -3));
        Assert.Equal(90, hero.transform.eulerAngles.y, 1);
        Input.keys.Add(KeyCode.W);
        World.Run(0.5f);
        Assert.Equal(-1.5f, hero.transform.position.x, 1);
        Input.keys.Remove(KeyCode.W);
        Input.keys.Add(KeyCode.A);
        World.Run(0.2f);
        Assert.InRange(hero.transform.position.z, -2.2f, -1.8f);
    }

    /// <summary>
    /// The near zombie at (0,3) becomes the hero's target by itself; hovering the far one at (2,4)
    /// lights it and shows the aiming cursor, and clicking it switches the target.
    /// </summary>
    [Fact]
    public void A_clicked_zombie_is_shot_down_by_the_weapons_amounts_and_dies_with_points_loot_and_labels()
    {
        Level level = new Level(0, -20, -25);
        agresor near = level.Zombie(0, 3), far = level.Zombie(2, 4);
        // Both zombies get porog_see 0.5, and far starts with hp_ 10 so a handful of hits kill it.
        near.porog_see = far.porog_see = 0.5f;
        far.hp_ = 10;
        World.Run(0.1f);
        Assert.Same(near.transform, level.heroes[0].agressor_cel_);
        World.Hover(far.transform.position);
        Assert.True(World.Showed("Kursor_Pricel"));
        Assert.Equal("lit", far.renderer.sharedMaterial.name);
        World.Click(far.transform.position);
        Assert.Same(far.transform, level.heroes[0].agressor_cel_);
        // The loop advances in 0.02 s frames, up to 400 (8 s), and counts a hit only on frames
        // where hp_ changed; each hit must cost 2 to 4 and the damag_piu on the zombie's clone
        // must carry the same amount.
        int hp = far.hp_, hits = 0;
        for (int i = 0; i < 400 && hp > 0; i++)
        {
            World.Run(0.02f);
            if (far.hp_ == hp) continue;
            hits++;
            hp = far.hp_;
            Assert.InRange(far.damag_out, 2, 4);
            Assert.Equal(far.damag_out, far.clone.GetComponent<damag_piu>().damag_o);
        }
        // With 10 hp and hits of 2 to 4, the total lands in 10..13, since the last hit can
        // overshoot (9 + 4), and the count in 3..5 (10 / 4 rounds up to 3, 10 / 2 is 5);
        // total_shot may run one above hits.
        Assert.InRange(global.total_damag_zomb, 10, 13);
        Assert.InRange(hits, 3, 5);
        Assert.InRange(global.total_shot, hits, hits + 1);
        // Two more frames let the death settle: tag Dead, one of two death bools, 5 points, one
        // kill, an Xpa label and green blood; the hero then returns to the near zombie, whose hp_
        // is still 100.
        World.Run(0.04f);
        Assert.Equal("Dead", far.tag);
        Assert.True(far.animator_.GetBool("die1") || far.animator_.GetBool("die2"));
        Assert.Equal((5, 1), (global.point, global.total_kill_zomb));
        Assert.NotNull(World.Clone("Xpa"));
        Assert.NotNull(World.Clone("blood_green"));
        Assert.Same(near.transform, level.heroes[0].agressor_cel_);
        Assert.Equal(100, near.hp_);
    }

    /// <summary>
    /// kody_weapon_up 3 lets the hero own weapons 1 to 3, so clicks with mouse button 1 cycle 1, 2,
    /// 3, 1 and weapon_Plazmogun stays inactive; weapon_int picks from the three-weapon array
    /// counting from 1.
    /// </summary>
    [Fact]
    public void A_hero_switches_among_the_weapons_it_owns_and_reloads_from_its_reserve()
    {
        Level level = new Level();
        global.kody_weapon_up = 3;
        hero_go kody = level.heroes[0];
        World.Run(0.1f);
        // At the start the hero holds weapon 3 with magazin_save 30 and zapas 90.
        Assert.Equal((3, 30, 90), (kody.weapon_int, kody.magazin_save, kody.zapas));
        List<int> seen = new List<int>();
        for (int i = 0; i < 4; i++)
        {
            World.Click(500, 300, 1);
            seen.Add(kody.weapon_int);
            Assert.True(new[] { kody.weapon_Pistol, kody.weapon_Usi, kody.weapon_Scarabey }[kody.weapon_int - 1].activeSelf);
        }
        Assert.Equal(new[] { 1, 2, 3, 1 }, seen);
        Assert.False(kody.weapon_Plazmogun.activeSelf);
        Assert.Equal((6, 0, 144), (kody.ochered, kody.magazin, kody.zapas));
        // R returns the 6 loaded rounds to the reserve, 144 + 6 = 150, and empties both counters;
        // 2.1 s later magazin takes 6 back out of it, and after 0.6 s more ochered is refilled and
        // the 9mm global matches zapas.
        World.Press(KeyCode.R);
        Assert.Equal((0, 0, 150), (kody.ochered, kody.magazin, kody.zapas));
        World.Run(2.1f);
        Assert.Equal((6, 144), (kody.magazin, kody.zapas));
        World.Run(0.6f);
        Assert.Equal((6, 0, 144), (kody.ochered, kody.magazin, global.kody_ammo_9mm));
        // The rounds loaded go back to the reserve with a switch; a bought box adds to the reserve in hand or to its own.
        World.Click(500, 300, 1);
        Assert.Equal((2, 150), (kody.weapon_int, kody.zapas));
        // Setting both box flags adds 100 to each reserve: the 150 in hand after the switch
        // becomes 250, and the 775 reserve, 90 from weapon 3, becomes 190.
        global.kody_ammo_9mm_up = global.kody_ammo_775_up = true;
        World.Run(0.04f);
        Assert.Equal((250, 190), (kody.zapas, global.kody_ammo_775));
    }

    /// <summary>
    /// The bullet faces +x (yaw 90) and travels 10 units a second: after 0.1 s it sits exactly on
    /// the Player at x 1, hidden and not stopped. By 0.32 s it shows, and by 0.38 s it has met the
    /// wall at x 4, been destroyed and left blood near x 3.4.
    /// </summary>
    [Fact]
    public void Bullets_fly_forward_hidden_at_first_pass_players_and_leave_blood_on_anything_else()
    {
        World.New();
        GameObject bullet = World.Obj("____piu_piu");
        bullet.AddComponent<Renderer>();
        bullet.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        bullet.AddComponent<piu_piu>().blood_ = World.Prefab("blood");
        bullet.transform.eulerAngles = new Vector3(0, 90, 0);
        World.Obj("hero", 1, 0, 0, "Player").AddComponent<Collider>();
        World.Obj("wall", 4, 0, 0).AddComponent<Collider>();
        World.Run(0.1f);
        Assert.Equal(new Vector3(1, 0, 0), bullet.transform.position);
        Assert.False(bullet.renderer.enabled);
        World.Run(0.22f);
        Assert.True(bullet && bullet.renderer.enabled);
        World.Run(0.06f);
        Assert.False(bullet);
        Assert.Equal(3.4f, World.Clone("blood").transform.position.x, 1);
    }

    /// <summary>
    /// The zombie at (0,10) idles with no target under its default porog_see; at 20 it takes
    /// heroes[0] and runs, within 3 s more it is attacking, and when that hero's hp drops to 0 it
    /// turns to heroes[1].
    /// </summary>
    [Fact]
    public void Zombies_chase_the_nearest_living_hero_in_sight_attack_within_reach_and_idle_otherwise()
    {
        Level level = new Level(0, 3, 6);
        agresor z = level.Zombie(0, 10);
        World.Run(0.1f);
        Assert.Null(z._target);
        Assert.True(z.animator_.GetBool("Idle"));
        z.porog_see = 20;
        World.Run(0.5f);
        Assert.Same(level.heroes[0].transform, z._target);
        Assert.True(z.animator_.GetBool("run"));
        World.Run(3);
        Assert.True(z.animator_.GetBool("atake"));
        level.heroes[0].hp = 0;
        World.Run(0.1f);
        Assert.Same(level.heroes[1].transform, z._target);
    }

    /// <summary>
    /// Sixty bullets of each kind are spawned right on a zombie with hp_ 100000, so it never dies,
    /// and porog_see 0; the amounts seen must be exactly low..high, for example 2, 3 and 4 for
    /// piu_piu, which 60 draws are expected to cover.
    /// </summary>
    [Fact]
    public void Each_bullet_takes_its_weapons_amount_and_the_loot_matches_the_roll()
    {
        Level level = new Level();
        agresor z = level.Zombie(0, 5);
        z.hp_ = 100000;
        z.porog_see = 0;
        hero_go h = level.heroes[0];
        foreach ((Transform bullet, int low, int high) in new[] { (h.piu_piu, 2, 4), (h.ye_piu, 4, 8), (h.plazma_piu, 7, 14) })
        {
            HashSet<int> amounts = new HashSet<int>();
            for (int i = 0; i < 60; i++)
            {
                Object.Instantiate(bullet, z.transform.position, z.transform.rotation);
                World.Run(0.02f);
                amounts.Add(z.damag_out);
            }
            // Range(low, high - low + 1) lists every integer from low to high inclusive: for 7..14
            // that is 8 values.
            Assert.Equal(Enumerable.Range(low, high - low + 1), amounts.OrderBy(n => n));
        }

        // Each of 40 zombies dies at once (hp_ 0) and its Random_loot roll decides the drop: below
        // 15 or from 100 up nothing, 15..49 coin, 50..54 HZ_Dog, 55..69 Gum_, 70..84 ammo_9_,
        // 85..89 ammo_775c, 90..99 energy_barrels 1; a roll of 60 must give a Gum_ clone or none.
        for (int i = 0; i < 40; i++)
        {
            agresor dying = level.Zombie(10, 10);
            dying.hp_ = 0;
            int before = GameObject.FindGameObjectsWithTag("loot").Length;
            World.Run(0.04f);
            int loot = dying.Random_loot;
            // Only tagged objects listed after the count taken before this death are read as new
            // drops.
            GameObject[] dropped = GameObject.FindGameObjectsWithTag("loot").Skip(before).ToArray();
            string expected = loot < 15 || loot >= 100 ? null : loot < 50 ? "coin" : loot < 55 ? "HZ_Dog" : loot < 70 ? "Gum_" : loot < 85 ? "ammo_9_" : loot < 90 ? "ammo_775c" : "energy_barrels 1";
            Assert.InRange(dropped.Length, 0, expected == null ? 0 : 1);
            if (dropped.Length == 1) Assert.Equal(expected + "(Clone)", dropped[0].name);
        }
        // Each kill is worth 5 points: 40 × 5 = 200.
        Assert.Equal((200, 40), (global.point, global.total_kill_zomb));
    }

    /// <summary>
    /// With boss_act set, red_line is 98 wide at the starting hp and 24 at hp_ 25. Death activates
    /// the exit given to mizzion, hides the bar, sets schet_boss to 0 and leaves 2 to 5 loot
    /// objects, 5 points and an Xpa label.
    /// </summary>
    [Fact]
    public void A_boss_shows_its_hp_bar_drops_five_rounds_of_loot_and_its_death_opens_the_exit()
    {
        Level level = new Level();
        agresor boss = level.Zombie(6, 8);
        boss.boss_act = true;
        boss.porog_see = 0;
        GameObject exit = World.Obj("exit");
        exit.SetActive(false);
        mizzion mission = World.Obj("mission").AddComponent<mizzion>();
        mission.boss_ = boss.gameObject;
        mission.exit_ = exit;
        World.Run(0.1f);
        Assert.Equal(98, World.Shown("red_line").rect.width);
        boss.hp_ = 25;
        World.Run(0.02f);
        Assert.Equal(24, World.Shown("red_line").rect.width);
        boss.hp_ = 0;
        World.Run(0.2f);
        Assert.True(exit.activeSelf);
        Assert.False(World.Showed("red_line"));
        Assert.Equal(0, boss.schet_boss);
        Assert.InRange(GameObject.FindGameObjectsWithTag("loot").Length, 2, 5);
        Assert.Equal(5, global.point);
        Assert.NotNull(World.Clone("Xpa"));
    }

    /// <summary>
    /// Makes a hoverable object: a named, tagged GameObject with a collider, a renderer on the
    /// plain material, and a T whose public field materials is set by reflection to plain then lit,
    /// so tests can read which one hover chose by name; T needs a field of that name.
    /// </summary>
    static T Thing<T>(string name, string tag, float x, float z) where T : Component
    {
        GameObject g = World.Obj(name, x, 0, z, tag);
        g.AddComponent<Collider>();
        Material[] materials = { new Material { name = "plain" }, new Material { name = "lit" } };
        g.AddComponent<Renderer>().sharedMaterial = materials[0];
        T thing = g.AddComponent<T>();
        thing.GetType().GetField("materials").SetValue(thing, materials);
        return thing;
    }

    /// <summary>
    /// The barrel (tag bochka) and the device (tag Used_) each light up and bring their own cursor
    /// while hovered, and drop back to plain when the mouse leaves.
    /// </summary>
    [Fact]
    public void The_barrel_is_highlighted_and_shot_until_gone_and_the_device_calls_the_hero_to_use_it()
    {
        Level level = new Level(0, -20, -25);
        agresor_ barrel = Thing<agresor_>("barrel", "bochka", 2, 3);
        aparat_ device = Thing<aparat_>("device", "Used_", -3, 3);
        barrel.hp_ = 6;
        World.Hover(barrel.transform.position);
        Assert.Equal(("lit", "plain"), (barrel.renderer.sharedMaterial.name, device.renderer.sharedMaterial.name));
        Assert.True(World.Showed("Kursor_Pricel"));
        World.Hover(device.transform.position);
        Assert.Equal(("plain", "lit"), (barrel.renderer.sharedMaterial.name, device.renderer.sharedMaterial.name));
        Assert.True(World.Showed("Kursor_Used_"));
        World.Hover(At(0, 6));
        Assert.Equal("plain", device.renderer.sharedMaterial.name);

        // A click on the barrel makes it the hero's bochka_cel_; the hero is attacking after 0.5
        // s, and by 3.5 s the barrel with 6 hp is gone and both the target and the attack flag are
        // cleared.
        hero_go kody = level.heroes[0];
        World.Click(barrel.transform.position);
        Assert.Same(barrel.transform, kody.bochka_cel_);
        World.Run(0.5f);
        Assert.True(kody.atake_);
        World.Run(3);
        Assert.False(barrel);
        Assert.False(kody.atake_);
        Assert.False(kody.bochka_cel_);

        // A click on the device sets the walk point to the device's own position; the hit bool
        // only turns on once the hero has had 2 s to get there.
        World.Click(device.transform.position);
        Assert.Equal(device.transform.position, level.points[0].position);
        Assert.False(kody.animator_.GetBool("hit"));
        World.Run(2);
        Assert.True(kody.animator_.GetBool("hit"));
    }

    /// <summary>
    /// Pick builds a pickup prefab with the given script and hands it sound and text prefabs
    /// through its sound_ and coint_txt fields. It drops one on the hero, then checks 0.04 s later
    /// that the pickup is gone and one sound clone and one text clone were made.
    /// </summary>
    [Fact]
    public void Pickups_give_coins_health_and_ammo_into_the_reserve_in_hand()
    {
        Level level = new Level();
        hero_go kody = level.heroes[0];
        World.Run(0.1f);
        void Pick(string name, System.Type kind)
        {
            GameObject p = World.Prefab(name, typeof(Collider), kind);
            kind.GetField("sound_").SetValue(p.GetComponent(kind), World.Prefab(name + " sound"));
            kind.GetField("coint_txt").SetValue(p.GetComponent(kind), World.Prefab(name + " text"));
            Object.Instantiate(p, kody.transform.position, kody.transform.rotation);
            World.Run(0.04f);
            Assert.Null(World.Clone(name));
            Assert.NotNull(World.Clone(name + " sound"));
            Assert.NotNull(World.Clone(name + " text"));
        }
        Pick("coin", typeof(coin));
        Assert.Equal(50, global.coint);
        // From hp 5 an HZ_Dog gives 75 (to 80), Gum_ gives 15 (to 95, with total_hel 90 = 75 +
        // 15), and a second HZ_Dog stops at 100 instead of 170.
        kody.hp = 5;
        Pick("HZ_Dog", typeof(hot_zomb_dog));
        Assert.Equal(80, kody.hp);
        Pick("Gum_", typeof(hot_zomb_dog));
        Assert.Equal((95, 90), (global.hp_kody, global.total_hel));
        Pick("HZ_Dog", typeof(hot_zomb_dog));
        Assert.Equal(100, kody.hp);
        // After the three ammo boxes, zapas equals the 9mm global at 244, so the weapon in hand
        // draws on that reserve; the 775 and plazmo globals reach 140 and 76.
        Pick("ammo_9_", typeof(hot_zomb_dog));
        Pick("ammo_775c", typeof(hot_zomb_dog));
        Pick("energy_barrels 1", typeof(hot_zomb_dog));
        Assert.Equal((244, 244, 140, 76), (kody.zapas, global.kody_ammo_9mm, global.kody_ammo_775, global.kody_ammo_plazmo));
    }

    /// <summary>
    /// Blow moves the udar_zomb collider onto the hero for one frame and back to (20,5,0) for the
    /// next, returning the hp lost; each blow must take 2 to 4.
    /// </summary>
    [Fact]
    public void Blows_kill_a_hero_an_ally_at_its_side_revives_it_and_gameover_follows_when_all_are_dead()
    {
        Level level = new Level(0, 1.5f, 6);
        hero_go eshly = level.heroes[1];
        GameObject fist = World.Obj("udar_zomb", 20, 5, 0);
        fist.AddComponent<Collider>();
        int Blow()
        {
            int hp = eshly.hp;
            fist.transform.position = eshly.transform.position;
            World.Run(0.02f);
            fist.transform.position = new Vector3(20, 5, 0);
            World.Run(0.02f);
            return hp - eshly.hp;
        }
        World.Run(0.1f);
        while (eshly.hp > 0) Assert.InRange(Blow(), 2, 4);
        // total_damag_in counts the full damage, overshoot included: 75 minus a final hp of -2
        // would give 77.
        Assert.Equal(("Dead", 1, 75 - eshly.hp), (eshly.tag, global.total_dead, global.total_damag_in));
        // Revival takes about 3 s: still Dead at 2.9 s, back as Player with 18 hp by 3.1 s, and
        // the very next blow does nothing.
        World.Run(2.9f);
        Assert.Equal("Dead", eshly.tag);
        World.Run(0.2f);
        Assert.Equal(("Player", 18), (eshly.tag, eshly.hp));
        Assert.Equal(0, Blow());
        // Moved to (1.5, 0.1, 8) and killed again, the hero is still Dead after 3.2 s.
        eshly.transform.position = new Vector3(1.5f, 0.1f, 8);
        eshly.hp = 0;
        World.Run(3.2f);
        Assert.Equal("Dead", eshly.tag);

        // With every hero dead, gameover loads between 2.9 s and 3.1 s later.
        foreach (hero_go h in level.heroes) h.hp = 0;
        World.Run(2.9f);
        Assert.Equal("", Application.loadedLevelName);
        World.Run(0.2f);
        Assert.Equal("gameover", Application.loadedLevelName);
    }

    /// <summary>
    /// Z opens the shop and freezes time, and each weapon button shows its own info panel. At first
    /// the Usi shows off_buy instead of button_buy. Holding LeftControl and pressing B five times
    /// brings coint to 5000, yet the automat still has no buy button while the Usi isn't owned.
    /// </summary>
    [Fact]
    public void The_shop_stops_time_shows_each_weapon_and_sells_them_in_order_for_coins()
    {
        Level level = new Level();
        World.Press(KeyCode.Z);
        Assert.Equal((true, 0f), (global.open_shop, Time.timeScale));
        foreach (string weapon in new[] { "button_pistol", "button_usi", "button_avtomat", "button_plasma" })
        {
            World.Tap(weapon);
            Assert.True(World.Showed(weapon + "_info"));
        }
        World.Tap("button_usi");
        Assert.Equal((true, false), (World.Showed("off_buy"), World.Showed("button_buy")));
        Input.keys.Add(KeyCode.LeftControl);
        for (int i = 0; i < 5; i++) World.Press(KeyCode.B);
        Assert.Equal(5000, global.coint);
        World.Tap("button_avtomat");
        Assert.False(World.Showed("button_buy"));
        // Bought in order the three cost 750, 1500 and 2200: 5000 → 4250 → 2750 → 550.
        // kody_weapon_up and the number of have_buy marks both track the weapons owned, and each
        // purchase plays the rig's buy_ clip.
        foreach ((string weapon, int owned, int coins) in new[] { ("button_usi", 2, 4250), ("button_avtomat", 3, 2750), ("button_plasma", 4, 550) })
        {
            World.Tap(weapon);
            World.Tap("button_buy");
            Assert.Equal((owned, coins, owned), (global.kody_weapon_up, global.coint, GUI.drawn.Count(d => d.what == "have_buy")));
            Assert.Same(level.rig.buy_, level.rig.audio.played);
        }
        // button_skill closes the shop and restores time, and a second button_skill tap followed
        // by close_ leaves it closed. None of these taps moves the walk point off (0, 0.1, 0), so
        // the hero stays at (0,0).
        World.Tap("button_skill");
        Assert.Equal((false, 1f), (global.open_shop, Time.timeScale));
        World.Tap("button_skill");
        World.Tap("close_");
        Assert.False(global.open_shop);
        Assert.Equal(new Vector3(0, 0.1f, 0), level.points[0].position);
        World.Run(1);
        Near(At(0, 0), level.heroes[0].transform.position, 0.05f);
    }

    [Fact]
    public void The_pause_menu_stops_time_continues_restarts_and_goes_to_the_menu()
    {
        Level level = new Level();
        // Escape freezes time with the pause menu, and button_dalee resumes it without moving the
        // walk point.
        World.Press(KeyCode.Escape);
        Assert.Equal((true, 0f), (global.open_menu, Time.timeScale));
        World.Tap("button_dalee");
        Assert.Equal((false, 1f), (global.open_menu, Time.timeScale));
        Assert.Equal(new Vector3(0, 0.1f, 0), level.points[0].position);
        World.Run(1);
        Near(At(0, 0), level.heroes[0].transform.position, 0.05f);

        // Restarting on lvl_1 zeroes the 300 coins, reloads lvl_1 and clears the scene, so the rig
        // object is gone.
        Application.loadedLevelName = "lvl_1";
        global.coint = 300;
        World.Tap("button_menu");
        World.Tap("button_revers");
        Assert.Equal((0, "lvl_1"), (global.coint, Application.loadedLevelName));
        Assert.Null(GameObject.Find("rig"));

        new Level();
        // On lvl_2 the restart reads coint, hp_mike and eshly_ammo_9mm from the PlayerPrefs file
        // written here.
        File.WriteAllLines(PlayerPrefs.path, new[] { "coint=120", "hp_mike=60", "eshly_ammo_9mm=33", "max_hp_kody=100", "max_hp_eshly=75", "max_hp_mike=150" });
        Application.loadedLevelName = "lvl_2";
        World.Tap("button_menu");
        World.Tap("button_revers");
        Assert.Equal((120, 60, 33, "lvl_2"), (global.coint, global.hp_mike, global.eshly_ammo_9mm, Application.loadedLevelName));

        new Level();
        World.Tap("button_menu");
        World.Tap("button_to_menu");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    /// <summary>
    /// The bars are 70 wide at full hp and scale with each hero's maximum: heroes[1] at 30 of its
    /// 75 draws 70 × 30 / 75 = 28, and heroes[2] at 0 draws 0.
    /// </summary>
    [Fact]
    public void The_HUD_shows_hp_bars_points_coins_mission_portraits_rounds_weapons_and_a_revival_bar()
    {
        Level level = new Level();
        World.Run(0.02f);
        global.point = 35;
        global.coint = 120;
        level.heroes[1].hp = 30;
        level.heroes[2].hp = 0;
        World.Run(0.1f);
        Assert.Equal(new[] { 70f, 28, 0 }, GUI.drawn.Where(d => d.what == "hp_textur").Select(d => d.rect.width));
        Assert.All(new[] { "35", "120", "Сatch the fatman", "hero_act", "button_hero", "dead_pers", "chehol_" }, w => Assert.True(World.Showed(w)));
        Assert.Equal(48, World.Shown("red_line").rect.width);
        // The first two labels drawn as 6 and 144 sit at x 256 and 204, and the pistol icon is
        // drawn three times.
        Assert.Equal(new[] { 256f, 204 }, GUI.drawn.Where(d => d.what == "6" || d.what == "144").Take(2).Select(d => d.rect.x));
        Assert.Equal(3, GUI.drawn.Count(d => d.what == "weapon_Pistol_T"));
    }

    /// <summary>
    /// The spawner at (0,0,12) keeps both zombies inactive until a click walks the hero to (0,7.5).
    /// After 3 s the rise effect and the mark stand at y 0.5 and 0.03, exactly one zombie is awake,
    /// and the other zombie and the spawner are destroyed.
    /// </summary>
    [Fact]
    public void A_spawner_raises_its_effect_and_mark_then_wakes_one_zombie_and_drops_the_other()
    {
        Level level = new Level();
        res_mob spawner = World.Obj("spawner", 0, 0, 12).AddComponent<res_mob>();
        GameObject[] zombies = { spawner.zomb_1 = World.Obj("zombie 1"), spawner.zomb_2 = World.Obj("zombie 2") };
        (spawner.effect_res = World.Prefab("rise")).tag = "fx";
        (spawner.res_dr = World.Prefab("mark").transform).tag = "fx";
        spawner.hero_1 = level.heroes[0].transform;
        spawner.hero_2 = level.heroes[1].transform;
        spawner.hero_3 = level.heroes[2].transform;
        World.Run(0.1f);
        Assert.All(zombies, z => Assert.False(z.activeSelf));
        World.Click(At(0, 7.5f));
        World.Run(3);
        // Both prefabs were tagged fx so their clones can be found; the expected order is the
        // effect, then the mark.
        Assert.Equal(new[] { 0.5f, 0.03f }, GameObject.FindGameObjectsWithTag("fx").Select(g => g.transform.position.y));
        Assert.Single(zombies, z => z && z.activeSelf);
        Assert.Single(zombies, z => !z);
        Assert.False(spawner);
    }

    /// <summary>
    /// From the origin the camera at (0,5,-5) lies straight back and 45° up, so the head turns to
    /// yaw 180 and pitch 315, that is -45.
    /// </summary>
    [Fact]
    public void A_zombie_faces_the_camera_and_now_and_then_says_one_of_its_lines_with_a_sound()
    {
        World.New();
        World.Obj("Main Camera", 0, 5, -5);
        replick talk = World.Obj("zombie head").AddComponent<replick>();
        GameObject[] lines = Enumerable.Range(1, 10).Select(i => World.Obj("line")).ToArray();
        for (int i = 0; i < 10; i++) typeof(replick).GetField("rep_" + (i + 1)).SetValue(talk, lines[i]);
        // All three sound fields share one prefab, so tagging it once tags every growl clone.
        talk.sound_zombie1 = talk.sound_zombie2 = talk.sound_zombie3 = World.Prefab("growl");
        talk.sound_zombie1.tag = "sound";
        List<int> shown = new List<int>();
        // 15000 frames of 0.02 s cover 300 s; at most one line may show on any frame, and shown
        // records its index from 1, or 0 for none.
        for (int i = 0; i < 15000; i++)
        {
            World.Run(0.02f);
            Assert.InRange(lines.Count(l => l.activeSelf), 0, 1);
            shown.Add(Array.FindIndex(lines, l => l.activeSelf) + 1);
        }
        Assert.Equal(new Vector3(315, 180, 0), talk.transform.eulerAngles);
        // A run is a stretch of frames with a line showing, started on a step from 0 to shown;
        // there must be 8 to 40 runs of 74 to 126 frames each (about 1.5 to 2.5 s), with one growl
        // per run.
        List<int> runs = new List<int>();
        for (int i = 1; i < shown.Count; i++)
            if (shown[i] > 0) { if (shown[i - 1] == 0) runs.Add(0); runs[runs.Count - 1]++; }
        Assert.InRange(runs.Count, 8, 40);
        Assert.All(runs, n => Assert.InRange(n, 74, 126));
        Assert.Equal(runs.Count, GameObject.FindGameObjectsWithTag("sound").Length);
    }

    /// <summary>
    /// After 1 s the damag_piu label has risen to y 3 and the Xpa to 1.5, each at its own rate. The
    /// Xpa at z -20 stands behind the camera at z -10, so only three texts are drawn.
    /// </summary>
    [Fact]
    public void Floating_labels_rise_show_their_text_only_in_front_of_the_camera_and_are_gone_in_5_s()
    {
        World.New();
        World.Obj("Main Camera", 0, 0, -10, "MainCamera").AddComponent<Camera>();
        damag_piu hit = World.Obj("hit").AddComponent<damag_piu>();
        Xpa xp = World.Obj("xp", 2, 0, 0).AddComponent<Xpa>();
        d text = World.Obj("text", -2, 0, 0).AddComponent<d>();
        World.Obj("behind", 0, 0, -20).AddComponent<Xpa>().damag_o = 9;
        (hit.damag_o, xp.damag_o, text.damag_o) = (3, 5, "+50");
        World.Run(1);
        Assert.Equal(new[] { "-3", "+5 XPa", "+50" }, GUI.drawn.Select(l => l.what));
        Assert.Equal(new Vector3(0, 3, 0), hit.transform.position);
        Assert.Equal(new Vector3(2, 1.5f, 0), xp.transform.position);
        Assert.Equal(new Vector3(-2, 2, 0), text.transform.position);
        // The labels still exist at 4.9 s and are gone by 5.1 s.
        World.Run(3.9f);
        Assert.True(hit && xp && text);
        World.Run(0.2f);
        Assert.False(hit || xp || text);
    }

    /// <summary>
    /// Each script gets its own object and all run together for 0.5 s. Before a Player arrives, cel
    /// hides its ring while hero_activ isn't num_pers 2, and Res_groupe keeps its group hidden.
    /// correct faces the target at (3,0,3), yaw 45, and to_pos moves onto it while keeping y 2.
    /// </summary>
    [Fact]
    public void Small_scene_scripts_each_do_what_their_file_says()
    {
        World.New();
        GameObject ring = World.Obj("ring"), group = World.Obj("group"), target = World.Obj("target", 3, 0, 3);
        cel c = World.Obj("cel").AddComponent<cel>();
        (c.kolco, c.num_pers) = (ring, 2);
        Res_groupe door = World.Obj("door", 10, 0, 0).AddComponent<Res_groupe>();
        door.groupe_ = group;
        door.gameObject.AddComponent<Collider>();
        GameObject dest = World.Obj("dest");
        dest.AddComponent<Dest>();
        World.Obj("correct").AddComponent<correct>().target = target.transform;
        World.Obj("to_pos", 0, 2, 0).AddComponent<to_pos>().trget_ = target.transform;
        // The first three set yaws 90, 0 and 270, and pozition also drops to y -0.1235351.
        // tr_rottate has turned part way and @while reads roll 25. coin and hot_zomb_dog both end
        // at yaw 25 and y 0.3219986.
        Transform[] t = new[] { typeof(pos_eshly), typeof(pozition), typeof(pozition1), typeof(tr_rottate), typeof(@while), typeof(coin), typeof(hot_zomb_dog) }
            .Select(k => World.Obj(k.Name, 0, 5, 0).AddComponent(k).transform).ToArray();
        Animation walk = World.Obj("walker").AddComponent<Animation>();
        walk.gameObject.AddComponent<speed_anim>();
        World.Run(0.5f);
        Assert.False(ring.activeSelf);
        Assert.False(group.activeSelf);
        Assert.True(dest);
        Assert.Equal(new Vector3(0, 45, 0), GameObject.Find("correct").transform.eulerAngles);
        Assert.Equal(new Vector3(3, 2, 3), GameObject.Find("to_pos").transform.position);
        Assert.Equal(new[] { 90f, 0, 270 }, t.Take(3).Select(x => x.eulerAngles.y));
        Assert.Equal(new Vector3(0, -0.1235351f, 0), t[1].position);
        Assert.InRange(t[3].eulerAngles.y, 1, 179);
        Assert.Equal(25, t[4].eulerAngles.z, 1);
        Assert.All(t.Skip(5), x => Assert.Equal(new Vector3(0, 25, 0), x.eulerAngles));
        Assert.All(t.Skip(5), x => Assert.Equal(0.3219986f, x.position.y));
        // speed_anim sets the zomb@Zomb_wolk_1 clip speed somewhere from 0.3 to 1.
        Assert.InRange(walk["zomb@Zomb_wolk_1"].speed, 0.3f, 1);

        // Selecting hero 2 and putting a Player on the door's collider at x 10 shows the ring and
        // the group and disables the door's collider; dest is destroyed by 1.1 s.
        global.hero_activ = 2;
        World.Obj("player", 10, 0, 0, "Player").AddComponent<Collider>();
        World.Run(0.6f);
        Assert.True(ring.activeSelf);
        Assert.True(group.activeSelf);
        Assert.False(door.collider.enabled);
        Assert.False(dest);
    }
}
