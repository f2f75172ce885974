// The start: does the host's part that Unity would. It builds the main menu scene on the engine
// stand-in and runs one frame per line of standard input, printing what the screen showed.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // Each texture, style, skin and sound field left empty gets a blank placeholder named after it: no art is shipped.
    public static T Blank<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields())
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
            else if (typeof(Texture).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GUISkin) || f.FieldType == typeof(AudioClip))
            {
                UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                o.name = f.Name;
                f.SetValue(script, o);
            }
        }
        return script;
    }

    // The main menu scene: the menu with its audio source, and the quit link.
    public static _menu Menu()
    {
        GameObject menu = new GameObject("menu");
        menu.AddComponent<AudioSource>();
        new GameObject("q_to_url").AddComponent<q_to_url>();
        return Blank(menu.AddComponent<_menu>());
    }

    static void Frame()
    {
        string level = Application.loadedLevelName;
        Host.Frame(0.02f);
        if (Application.loadedLevelName != level) Console.WriteLine("level loaded: " + Application.loadedLevelName);
        if (Application.openedURL != null) Console.WriteLine("URL opened: " + Application.openedURL);
        Application.openedURL = null;
        if (Host.stopped) Console.WriteLine("game quit");
    }

    public static void Main()
    {
        Host.Reset();
        Menu();
        string line;
        while (!Host.stopped && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 3 && w[0] == "click")
            {
                Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), Screen.height - float.Parse(w[2], CultureInfo.InvariantCulture), 0);
                Input.buttons[0] = true;
                Frame();
                Input.buttons[0] = false;
            }
            else if (w.Length == 2 && w[0] == "key")
            {
                Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                Frame();
                Input.keys.Clear();
            }
            else if (w.Length == 2 && w[0] == "wait")
                for (float t = float.Parse(w[1], CultureInfo.InvariantCulture); t > 0.02f; t -= 0.02f) Frame();
            else if (w.Length > 0)
            {
                Console.WriteLine("say: click X Y, key NAME, wait S, or an empty line");
                continue;
            }
            if (Host.stopped) break;
            Frame();
            foreach (Drawn d in GUI.drawn) Console.WriteLine("  " + d);
        }
    }
}
