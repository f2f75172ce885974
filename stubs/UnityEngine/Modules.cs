// A stand-in for the Unity engine: input, screen, application, saved prefs, camera, physics, audio,
// animation, navigation, file loading and immediate-mode GUI, headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        // host: what is held in the coming frame, where the mouse is (origin bottom left) and how far it moved.
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly bool[] buttons = new bool[3];
        public static Vector3 mousePosition;
        public static float mouseX;
        internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>(), heldKeys = new HashSet<KeyCode>();
        internal static bool[] lastButtons = new bool[3], heldButtons = new bool[3];
        static bool reset;

        internal static void NextFrame()
        {
            lastKeys = heldKeys;
            heldKeys = new HashSet<KeyCode>(keys);
            lastButtons = heldButtons;
            heldButtons = (bool[])buttons.Clone();
            reset = false;
        }

        public static bool GetKey(KeyCode k) { return !reset && heldKeys.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return GetKey(k) && !lastKeys.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return !reset && !heldKeys.Contains(k) && lastKeys.Contains(k); }
        public static bool GetMouseButton(int b) { return !reset && heldButtons[b]; }
        public static bool GetMouseButtonDown(int b) { return GetMouseButton(b) && !lastButtons[b]; }
        public static bool GetMouseButtonUp(int b) { return !reset && !heldButtons[b] && lastButtons[b]; }
        public static bool anyKey { get { return !reset && (heldKeys.Count > 0 || heldButtons.Any(b => b)); } }
        public static float GetAxis(string axis) { return reset || axis != "Mouse X" ? 0 : mouseX; }
        public static void ResetInputAxes() { reset = true; }
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool showCursor = true, lockCursor, fullScreen;
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    public static class Application
    {
        // host: the level asked for this frame, the URL last opened, whether Quit was called.
        public static string pendingLevel, openedURL;
        public static bool quitting;
        static readonly List<string> levels = new List<string>();
        public static string loadedLevelName = "";

        // A level's index is the order in which its index was first read.
        public static int loadedLevel
        {
            get
            {
                if (!levels.Contains(loadedLevelName)) levels.Add(loadedLevelName);
                return levels.IndexOf(loadedLevelName);
            }
        }

        public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }
        public static void LoadLevel(string name) { pendingLevel = name; }
        public static void LoadLevel(int index) { LoadLevel(levels[index]); }
        public static void Quit() { quitting = true; }
        public static void OpenURL(string url) { openedURL = url; }
    }

    // The save a player left: key=value lines in a text file, playerprefs.txt in the working folder.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";

        static string Get(string key)
        {
            if (!File.Exists(path)) return null;
            return File.ReadLines(path).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2 && p[0] == key).Select(p => p[1].Trim()).LastOrDefault();
        }

        public static int GetInt(string key) { int v; return int.TryParse(Get(key), out v) ? v : 0; }
        public static string GetString(string key) { return Get(key) ?? ""; }
    }

    // A perspective camera, 60 degrees of vertical field of view, looking along its transform's forward.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.Each<Camera>().Find(c => c.enabled && c.CompareTag("MainCamera")); }
        }

        static float Focal { get { return Screen.height / 2f / (float)Math.Tan(Math.PI / 6); } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 d = new Vector3((p.x - Screen.width / 2f) / Focal, (p.y - Screen.height / 2f) / Focal, 1);
            return new Ray(transform.position, transform.Turn(d, false));
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.InverseTransformPoint(p);
            return new Vector3(Screen.width / 2f + c.x * Focal / c.z, Screen.height / 2f + c.y * Focal / c.z, c.z);
        }
    }

    // A collider is an axis-aligned box of its size, centred on its transform's position.
    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider o)
        {
            Vector3 d = transform.position - o.transform.position, s = (size + o.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        internal float Hit(Ray r)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = r.origin[i], d = r.direction[i], c = transform.position[i], h = size[i] / 2;
                if (Math.Abs(d) < 1e-9) { if (Math.Abs(o - c) > h) return -1; continue; }
                float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in GameObject.Each<Collider>().FindAll(c => c.enabled))
            {
                float t = c.Hit(ray);
                if (t < 0 || t >= best) continue;
                best = t;
                hit.collider = c;
                hit.point = ray.origin + ray.direction * t;
            }
            return hit.collider != null;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial;
        public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material()); } set { sharedMaterial = value; } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public AudioClip played;  // host: what it was last told to play

        public void Play() { played = clip; }
        public void PlayOneShot(AudioClip c, float volumeScale) { played = c; }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }
    }

    // Each frame it walks its object straight toward the destination at its speed, stopping at stoppingDistance.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        [NonSerialized] public Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Walk()
        {
            if (destination == null) return;
            Vector3 d = destination.Value - transform.position;
            float left = d.magnitude - stoppingDistance;
            if (left > 0) transform.position += d / d.magnitude * Math.Min(speed * Time.deltaTime, left);
        }
    }

    // Reads a file:// address at once.
    public class WWW
    {
        public readonly byte[] bytes;
        public readonly Texture2D texture;

        public WWW(string url)
        {
            string path = Path.GetFullPath(url.Substring("file://".Length));
            bytes = File.ReadAllBytes(path);
            texture = new Texture2D { name = Path.GetFileName(path) };
        }
    }

    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object { }

    public struct Drawn
    {
        public string kind, what;
        public Rect rect;

        public override string ToString() { return kind + " " + rect + " " + what; }
    }

    // GUI coordinates: origin top left. A button is pressed when the left button went down inside it this frame.
    public class GUI
    {
        public static GUISkin skin;
        public static int depth;
        public static readonly List<Drawn> drawn = new List<Drawn>();  // host: all that this frame drew
        internal static bool used;

        static Vector3 Mouse { get { return new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0); } }

        static bool Clicked(Rect r)
        {
            if (used || !Input.heldButtons[0] || Input.lastButtons[0] || !r.Contains(Mouse)) return false;
            return used = true;
        }

        static void Draw(string kind, Rect r, string what) { drawn.Add(new Drawn { kind = kind, rect = r, what = what ?? "" }); }

        public static void Label(Rect r, string text) { Draw("Label", r, text); }
        public static void Label(Rect r, string text, GUIStyle style) { Draw("Label", r, text); }
        public static void Label(Rect r, Texture image) { Draw("Label", r, image ? image.name : ""); }
        public static void DrawTexture(Rect r, Texture image) { Draw("DrawTexture", r, image ? image.name : ""); }
        public static string TextArea(Rect r, string text, int maxLength, GUIStyle style) { Draw("TextArea", r, text); return text; }

        public static bool Button(Rect r, string text, GUIStyle style)
        {
            Draw("Button", r, style == null ? text : style.name);
            return Clicked(r);
        }

        public static float HorizontalScrollbar(Rect r, float value, float size, float left, float right)
        {
            Draw("HorizontalScrollbar", r, value.ToString("0.##"));
            return Clicked(r) ? left + (Mouse.x - r.x) / r.width * (right - left) : value;
        }
    }
}
