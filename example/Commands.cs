// The player's side of the example: each typed command reaches the game as an NGUI button, a touch, a key,
// a tilt or a slider would. The tests drive the game through the same calls.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
    /// <summary>Launches the app: a fresh engine, the scenes registered, the named one loaded and its first frame run.</summary>
    public static void Start(string scene, string prefsFile, int? seed)
    {
        // Reset clears the registered builders, so Scenes.Register must come after it, and both
        // must come before Load.
        Host.Reset(prefsFile, seed);
        Scenes.Register();
        // A number is taken as a build index and anything else as a scene name: "3" loads
        // WeaponSelection, the fourth scene registered.
        Host.Load(int.TryParse(scene, out int index) ? index : scene);
        // One frame runs here so that every new script gets its Start call before the first typed
        // command.
        Host.Frame();
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // This is the text after the command word, with its inner spaces kept: "gui Tap To Play"
        // presses the button "Tap To Play".
        string rest = line.Trim().Substring(w[0].Length).Trim();
        try
        {
            switch (w[0])
            {
                // When Find returns null it has already printed why, and ?. skips the send.
                case "send": Find(w[1])?.SendMessage(w[2], w.Length > 3 ? Value(w[3]) : null, SendMessageOptions.RequireReceiver); break;
                case "slider": Find(w[1]).GetComponent<UISlider>().sliderValue = Number(w[2]); break;
                case "key": Host.Press(Enum.Parse<KeyCode>(w[1], true)); break;
                case "tap": Host.Tap(); break;
                case "axis": Host.SetAxis(w[1], Number(w[2])); break;
                case "tilt": Host.Tilt(new Vector3(Number(w[1]), Number(w[2]), Number(w[3]))); break;
                case "gui": Host.PressButton(rest); break;
                case "wait": Host.Run(Number(w[1])); break;
                // An unknown type name throws TypeLoadException, which the catch below reports.
                case "add": Type type = typeof(GameController).Assembly.GetType(w[1], true); new GameObject(w[1]).AddComponent(type); break;
                case "show": Show(); break;
                case "where": Where(rest); break;
                case "prefs": foreach (string pref in Host.Prefs) Host.Print(pref); break;
                case "quit": Host.quit = true; break;
                default: Host.Print("Unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException || e is TypeLoadException)
        {
            // Missing words, bad numbers, unknown key names and absent objects or components all
            // end here as a printed line, so one bad command does not stop the input loop.
            Host.Print("Cannot do '" + line + "': " + e.Message);
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null) Host.Print("No active object " + name);
        return found;
    }

    /// <summary>
    /// Invariant culture is used, so "0.5" reads as a half under any locale; bad text throws
    /// FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// The word is tried as an int, then as a float, then left as text: "3" sends int 3, "3.5"
    /// sends float 3.5, and "jump" sends the string.
    /// </summary>
    static object Value(string word) => int.TryParse(word, out int i) ? i : float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : word;

    /// <summary>The active UI: the panels under UI Root, then the label texts and slider values.</summary>
    static void Show()
    {
        var active = Host.Objects.Where(g => g.activeInHierarchy).ToList();
        // A panel is any active object whose parent is named "UI Root".
        foreach (GameObject panel in active.Where(g => g.transform.parent?.gameObject.name == "UI Root")) Host.Print("panel " + panel.name);
        foreach (UILabel label in active.Select(g => g.GetComponent<UILabel>()).Where(l => l != null)) Host.Print("label " + label.gameObject.name + ": " + label.text);
        foreach (UISlider slider in active.Select(g => g.GetComponent<UISlider>()).Where(s => s != null))
            Host.Print("slider " + slider.gameObject.name + ": " + slider.sliderValue.ToString(CultureInfo.InvariantCulture));
    }

    static void Where(string name)
    {
        // Inactive objects are listed too; prefabs are not, because Host.Prefab has taken them out
        // of the scene.
        var found = Host.Objects.Where(g => g.name == name).ToList();
        if (found.Count == 0) Host.Print("No object " + name);
        foreach (GameObject g in found)
        {
            Animator animator = g.GetComponent<Animator>();
            Animation animation = g.GetComponent<Animation>();
            Host.Print(name + " at " + g.transform.position + " rotation " + g.transform.rotation + (g.activeInHierarchy ? " active" : " inactive")
                + (animation?.clip != null ? " playing " + animation.clip : "")
                + (animator?.values != null ? " " + string.Join(" ", animator.values.Select(v => v.Key + "=" + v.Value)) : ""));
        }
    }
}
