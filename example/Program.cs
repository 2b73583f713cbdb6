// The start: does the host's part for the game's scripts on the stand-in engine. It builds the
// scenes in code (Scenes.cs), loads scene 0 and plays frames as the commands on standard input say.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        // The loop ends when standard input runs out or a script calls Application.Quit, so a
        // script that quits stops the rest of the commands from being read.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output.Length > 0) Console.WriteLine(output);
        }
    }

    /// <summary>Carries out one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Splitting into at most two parts keeps every space after the verb in the argument:
        // "point Play Button" gives the verb "point" and the argument "Play Button".
        string[] words = line.Trim().Split(' ', 2);
        string verb = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
        switch (verb)
        {
            case "": return "";
            case "wait":
                // Plays the given number of frames but stops early once a script quits. A count
                // that is not a whole number makes int.Parse throw, and nothing here catches it.
                for (int i = int.Parse(arg); i > 0 && !Application.quitting; i--) Engine.Step();
                return "";
            case "hold": Engine.Hold(Key(arg)); return "";
            case "release": Engine.Release(Key(arg)); return "";
            case "press":
                // The key is held for one full frame, so GetKeyDown sees the new press in that
                // frame. It is then released for a frame, so the next press is a new edge too.
                Engine.Hold(Key(arg)); Engine.Step();
                Engine.Release(Key(arg)); Engine.Step();
                return "";
            case "point": return Point(arg, false);
            case "click":
                // Point moves the mouse to the target with the button down. The first Step gives
                // the mouse-down edge and its OnMouseDown. The button is then lifted at the same
                // spot and a second frame is played.
                string missing = Point(arg, true);
                if (missing.Length > 0) return missing;
                Engine.Step();
                Engine.Mouse(Input.mousePosition, false);
                Engine.Step();
                return "";
            case "where":
                GameObject found = GameObject.Find(arg);
                return found ? found.transform.position.ToString() : "no " + arg;
            case "show": return Show();
        }
        return "unknown command: " + verb;
    }

    /// <summary>
    /// Key names are matched without regard to case, and a name outside KeyCode makes Enum.Parse
    /// throw.
    /// </summary>
    static KeyCode Key(string name) => (KeyCode)Enum.Parse(typeof(KeyCode), name, true);

    static string Point(string name, bool button)
    {
        GameObject target = GameObject.Find(name);
        if (!target) return "no " + name;
        GUITexture gui = target.guiTexture;
        // A GUITexture is aimed at the centre of its screen rectangle. Any other object is aimed
        // at its world position, projected by the camera tagged MainCamera.
        Vector3 screen = gui ? gui.GetScreenRect().center : UnityEngine.Camera.main.WorldToScreenPoint(target.transform.position);
        Engine.Mouse(screen, button);
        return "";
    }

    static string Show()
    {
        var objects = Engine.SceneObjects.ToList();
        // Prints the level number, then each enabled GUIText that has text, with line breaks shown
        // as " / ", then the names of the enabled GUITextures, and then the GUI labels drawn in
        // the last frame, if there were any.
        var lines = new[] { "level " + Application.loadedLevel }
            .Concat(objects.Where(g => g.guiText && g.guiText.enabled && g.guiText.text.Length > 0).Select(g => g.name + ": " + g.guiText.text.Replace("\n", " / ")))
            .Concat(new[] { "textures: " + string.Join(", ", objects.Where(g => g.guiTexture && g.guiTexture.enabled).Select(g => g.name)) })
            .Concat(GUI.labels.Count > 0 ? new[] { "labels: " + string.Join(", ", GUI.labels) } : new string[0]);
        return string.Join("\n", lines);
    }
}
