// A stand-in for the Unity engine: the host's part, a world to build and one frame of Unity's player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool stopped;

        // An empty world, as at start.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToList()) g.DestroyNow();
            Object.due.Clear();
            touching.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.keys.Clear();
            Array.Clear(Input.buttons, 0, 3);
            Input.mousePosition = new Vector3();
            Input.mouseX = 0;
            Input.NextFrame();
            Input.NextFrame();
            Screen.SetResolution(1024, 768, false);
            Screen.showCursor = true;
            Screen.lockCursor = false;
            Application.loadedLevelName = "";
            Application.pendingLevel = Application.openedURL = null;
            Application.quitting = stopped = false;
            GUI.drawn.Clear();
            GUI.skin = null;
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeSelf; }

        static void Resume(MonoBehaviour b)
        {
            if (b.routine != null && !b.routine.MoveNext()) b.routine = null;
        }

        // One frame of the given length.
        public static void Frame(float seconds)
        {
            if (stopped) return;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            GUI.used = false;
            List<MonoBehaviour> scripts = GameObject.Each<MonoBehaviour>();
            foreach (MonoBehaviour b in scripts)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    b.routine = b.Send("Start") as IEnumerator;
                    Resume(b);
                }
            foreach (MonoBehaviour b in scripts) if (Runs(b)) b.Send("Update");
            foreach (MonoBehaviour b in scripts) if (Runs(b)) Resume(b);

            foreach (NavMeshAgent a in GameObject.Each<NavMeshAgent>()) if (a.enabled) a.Walk();

            List<Collider> colliders = GameObject.Each<Collider>().FindAll(c => c.enabled);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach ((Collider a, Collider b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send(message, b);
                foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) s.Send(message, a);
            }
            touching = now;

            GUI.drawn.Clear();
            foreach (MonoBehaviour b in GameObject.Each<MonoBehaviour>()) if (Runs(b)) b.Send("OnGUI");

            foreach (Object o in Object.due.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                Object.due.Remove(o);
                o.DestroyNow();
            }
            if (Application.pendingLevel != null)
            {
                foreach (GameObject g in GameObject.all.Where(g => !g.keep).ToList()) g.DestroyNow();
                Application.loadedLevelName = Application.pendingLevel;
                Application.pendingLevel = null;
            }
            if (Application.quitting)
            {
                foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) b.Send("OnApplicationQuit");
                stopped = true;
            }
        }
    }
}
