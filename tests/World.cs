/*
 * Test helpers that build scenes and drive them frame by frame. World resets the game's statics,
 * the save file and the random seed. It creates objects and inactive prefabs, and it simulates
 * clicks, hovers and key presses as 0.02-second frames through Host. Level calls World.New first,
 * then builds a camera, ground, the rig and three heroes, and cross-wires the heroes with each
 * other. Zombie then adds enemies to that scene. Tests share these statics, which is why the
 * assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes on the engine stand-in and drives frames as a player does.
static class World
{
    // The game's statics as they start, read before any test changes them.
    static readonly (FieldInfo, object)[] start = new[] { typeof(global), typeof(van_muw) }
        .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Select(f => (f, f.GetValue(null))).ToArray();

    // An empty world, the game's statics at their starting values, random numbers repeatable.
    public static void New()
    {
        Host.Reset();
        // The save file has a fixed name in the temp folder. Deleting it gives every test an empty
        // save, and File.Delete does not throw when the file is already gone.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "zombie-test-save.txt");
        File.Delete(PlayerPrefs.path);
        // A fixed seed makes random rolls the same on every run, so tests that depend on drops or
        // hits stay repeatable.
        UnityEngine.Random.seed = 7;
        // Writes back each public static field of global and van_muw, as captured when World's
        // static initializer ran.
        foreach ((FieldInfo f, object value) in start) f.SetValue(null, value);
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    public static T Add<T>(GameObject g) where T : Component { return Program.Blank(g.AddComponent<T>()); }

    /// <summary>
    /// The object is deactivated so it acts only as a template. Its instantiated copies carry
    /// Unity's "(Clone)" suffix, which is what Clone looks up.
    /// </summary>
    public static GameObject Prefab(string name, params Type[] parts)
    {
        GameObject g = Obj(name);
        foreach (Type t in parts) g.AddComponent(t);
        g.SetActive(false);
        return g;
    }

    public static GameObject Clone(string name) { return GameObject.Find(name + "(Clone)"); }

    public static void Run(float seconds)
    {
        // Advances time in fixed 0.02-second steps, rounding the frame count. For example, 1
        // second runs 50 frames and 0.04 runs 2.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Host.Frame(0.02f);
    }

    // A left click (or another button) at GUI coordinates: a frame with it down, then one with it up.
    public static void Click(float x, float y, int button = 0)
    {
        // GUI y grows downward and screen y upward, so y is flipped. For example, y 100 on a
        // 600-high screen becomes 500.
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        Input.buttons[button] = true;
        Host.Frame(0.02f);
        Input.buttons[button] = false;
        Host.Frame(0.02f);
    }

    /// <summary>
    /// The world point becomes a screen point, then its y is flipped back to GUI coordinates,
    /// because the other Click flips it again.
    /// </summary>
    public static void Click(Vector3 world) { Vector3 s = Camera.main.WorldToScreenPoint(world); Click(s.x, Screen.height - s.y); }

    public static void Hover(Vector3 world)
    {
        // The position is already in screen coordinates, so no flip is needed. Two frames let the
        // game notice the pointer resting there.
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
        Run(0.04f);
    }

    // After a frame, clicks the middle of the first thing the screen drew under that name.
    public static void Tap(string what)
    {
        // The frame is run first so GUI.drawn lists what the screen currently shows. If nothing
        // has that name, First throws InvalidOperationException.
        Host.Frame(0.02f);
        Rect r = Shown(what).rect;
        Click(r.x + r.width / 2, r.y + r.height / 2);
    }

    public static void Press(params KeyCode[] keys)
    {
        // The keys are held for exactly one frame, then released for one frame.
        Input.keys.UnionWith(keys);
        Host.Frame(0.02f);
        Input.keys.ExceptWith(keys);
        Host.Frame(0.02f);
    }

    public static Drawn Shown(string what) { return GUI.drawn.First(d => d.what == what); }
    public static bool Showed(string what) { return GUI.drawn.Any(d => d.what == what); }
}

// The level as the game joins it: a camera looking down on the ground, the rig, three heroes and their points.
class Level
{
    public readonly camera_upr rig;
    public readonly hero_go[] heroes = new hero_go[3];
    public readonly Transform[] points = new Transform[3];

    /// <summary>
    /// xs gives optional x positions for the heroes; missing ones default to 3 * i. For example,
    /// Level(5) places them at 5, 3 and 6.
    /// </summary>
    public Level(params float[] xs)
    {
        World.New();
        GameObject cam = World.Obj("Main Camera", 0, 12, -7, "MainCamera");
        cam.AddComponent<Camera>();
        cam.transform.eulerAngles = new Vector3(60, 0, 0);
        // A wide, thin collider tagged terra serves as the floor under everything.
        World.Obj("ground", 0, -0.5f, 0, "terra").AddComponent<Collider>().size = new Vector3(100, 0.1f, 100);
        Transform sound = World.Prefab("sound").transform, blood = World.Prefab("blood_red").transform;
        rig = World.Add<camera_upr>(World.Obj("rig"));
        rig.gameObject.AddComponent<AudioSource>();
        rig.scale_ = 1;
        GameObject[] near = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            float x = xs.Length > i ? xs[i] : 3 * i;
            GameObject g = World.Obj("Capsule" + (i + 1), x, 0.1f, 0, "Player");
            g.AddComponent<Collider>();
            g.AddComponent<Renderer>();
            g.AddComponent<Activ_GO>().materials = new[] { new Material { name = "plain" }, new Material { name = "lit" } };
            hero_go h = heroes[i] = World.Add<hero_go>(g);
            h.hero_number = i + 1;
            // Each hero starts with its own hit points: 100, 75 and 150.
            h.hp = new[] { 100, 75, 150 }[i];
            h.animator_ = g.AddComponent<Animator>();
            h._agent = g.AddComponent<NavMeshAgent>();
            // Each hero's target starts at its own point, so a new hero has no pending move.
            h.hero_point = h._target = points[i] = World.Obj("point" + (i + 1), x, 0.1f, 0).transform;
            h.Pistol = h.res_time_dot = g.transform;
            h.piu_piu = Bullet("____piu_piu");
            h.ye_piu = Bullet("Ye_piu_piu");
            h.plazma_piu = Bullet("plasm_piu_piu");
            h.sound_piu_piu = h.sound_ye_piu = h.sound_plazma_piu = sound;
            h.blood_red = blood;
            h.weapon_Pistol = World.Obj("pistol");
            h.weapon_Usi = World.Obj("uzi");
            h.weapon_Scarabey = World.Obj("automat");
            h.weapon_Plazmogun = World.Obj("plasma");
            // Each near object gets a to_pos whose trget_ is its own hero.
            World.Add<to_pos>(near[i] = World.Obj("near" + (i + 1))).trget_ = g.transform;
        }
        rig.hero_1 = heroes[0].transform;
        rig.hero_2 = heroes[1].transform;
        rig.hero_3 = heroes[2].transform;
        rig.hero_point_1 = points[0];
        rig.hero_point_2 = points[1];
        rig.hero_point_3 = points[2];
        rig.GO_1 = rig.hero_1_go = heroes[0].gameObject;
        rig.GO_2 = rig.hero_2_go = heroes[1].gameObject;
        rig.GO_3 = rig.hero_3_go = heroes[2].gameObject;
        for (int i = 0; i < 3; i++)
        {
            heroes[i].hero_1 = rig.hero_1;
            heroes[i].hero_2 = rig.hero_2;
            heroes[i].hero_3 = rig.hero_3;
            // Each hero's two points are the near objects of the other two heroes. Hero 0 gets
            // near 1 and near 2, hero 1 gets near 0 and near 2, and hero 2 gets near 0 and near 1.
            heroes[i].point_1 = near[i == 0 ? 1 : 0].transform;
            heroes[i].point_2 = near[i == 2 ? 1 : 2].transform;
        }
    }

    static Transform Bullet(string name)
    {
        // Each bullet type is an inactive template with a small 0.2 collider and its own inactive
        // blood prefab.
        GameObject b = World.Prefab(name, typeof(piu_piu), typeof(Renderer), typeof(Collider));
        b.GetComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        b.GetComponent<piu_piu>().blood_ = World.Prefab("blood");
        return b.transform;
    }

    static Transform Loot(string name)
    {
        GameObject g = World.Prefab(name);
        // The loot tag is set on the template, so copies made from it keep it.
        g.tag = "loot";
        return g.transform;
    }

    // A zombie; its loot, labels and blood are prefabs named as the heroes' pickups expect.
    public agresor Zombie(float x, float z)
    {
        GameObject g = World.Obj("zombie", x, 0, z, "agresor");
        g.AddComponent<Collider>();
        g.AddComponent<Renderer>();
        agresor a = World.Add<agresor>(g);
        a.animator_ = g.AddComponent<Animator>();
        a._agent = g.AddComponent<NavMeshAgent>();
        a._vrag_mat = g;
        a.damag_ = g.transform;
        a.materials = new[] { new Material { name = "plain" }, new Material { name = "lit" } };
        a.damag_piu_d = World.Prefab("damag", typeof(damag_piu));
        a.XPa = World.Prefab("Xpa", typeof(Xpa)).transform;
        a._blood_green = World.Prefab("blood_green").transform;
        // These prefab names are the ones the heroes' pickups expect, as noted above; renaming one
        // on either side breaks the match.
        a.coint = Loot("coin");
        a.HZ_dog = Loot("HZ_Dog");
        a.gum_ = Loot("Gum_");
        a.ammo_9mm = Loot("ammo_9_");
        a.ammo_775 = Loot("ammo_775c");
        a.ammo_plasma = Loot("energy_barrels 1");
        a.replic_ = World.Obj("replic");
        a.kulak_left = World.Obj("fist");
        a.kulak_right = World.Obj("fist");
        a.paket = World.Obj("paket");
        return a;
    }
}
