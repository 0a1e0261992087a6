// The player's part: opens "MainMenu", then turns each typed action into what the Unity player
// would do (a button press, a touch, the car entering a trigger, time passing) and runs a frame.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Reset clears any objects and timers left from an earlier start, so Start can be called
    /// again. The scenes are registered under the exact names scripts will load, "GamePLay_"
    /// spelling included. Open builds and wakes MainMenu without running a frame, so its Start
    /// methods first run with the first action.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.AddScene("MainMenu", Scenes.MainMenu);
        Engine.AddScene("GamePLay_", Scenes.GamePlay);
        Engine.Open("MainMenu");
    }

    /// <summary>The object of that name, an active one first (prefabs under their shut holder share names with their copies).</summary>
    public static GameObject Find(string name) => Engine.All().Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    /// <summary>
    /// The first word names the action and the second names an object. An exception from a script
    /// is printed rather than thrown, so one failing line does not stop the input loop in Program.
    /// </summary>
    public static void Act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        // Only these four actions need an object. For "click" with a name that resolves but no
        // method word, the guarded case fails and the line ends as an unknown action.
        if (target == null && words.Length > 1 && new[] { "click", "open", "drive", "tap" }.Contains(words[0]))
        {
            Console.WriteLine("no object named " + words[1]);
            return;
        }
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "click" when words.Length > 2:
                    // The optional fourth word becomes a double when it parses in the invariant
                    // culture, otherwise it stays a string. For "click Shop Pay 2.5", 2.5 is
                    // passed, and SendMessage converts it to the receiving parameter's type.
                    target.SendMessage(words[2], words.Length < 4 ? null
                        : double.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : words[3]);
                    break;
                case "open" when target != null:
                    target.SetActive(true);
                    break;
                case "drive" when target != null:
                    Drive(target);
                    break;
                case "tap" when target != null:
                    // The camera maps a screen point (x, y) straight to the world point (x, y), so
                    // putting the pointer on the object's own position makes the raycast find that
                    // object's collider. The button flag is cleared at the end of the frame.
                    Input.mousePosition = target.transform.position;
                    Input.mouseButtonDown = true;
                    break;
                case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                    // With 0.02-second frames, "wait 1" runs 50 frames. "wait 0.001" rounds to 0,
                    // and Math.Max still runs one frame.
                    frames = Math.Max(1, (int)Math.Round(seconds / Engine.deltaTime));
                    break;
                case "show":
                    foreach (GameObject root in Engine.roots.ToList()) Show(root, 0);
                    break;
                default:
                    Console.WriteLine("unknown action: " + line);
                    return;
            }
            // Frames stop early once a script has called Application.Quit.
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>The player's car (the one whose controller is on) enters the trigger with the Collider directly under it.</summary>
    static void Drive(GameObject trigger)
    {
        // The first active object, in hierarchy order, with an enabled controller counts as the
        // driven car. Inactive prefab cars and disabled controllers are skipped.
        RCC_CarControllerV3 car = Engine.All().Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<RCC_CarControllerV3>()).FirstOrDefault(c => c != null && c.enabled);
        if (car == null)
            Console.WriteLine("no car is being driven");
        else if (trigger.activeInHierarchy)
            trigger.SendMessage("OnTriggerEnter", car.transform.GetChild(0).GetComponent<Collider>());
    }

    static void Show(GameObject g, int depth)
    {
        // A shut object is left out together with all of its children.
        if (!g.activeSelf) return;
        string line = new string(' ', 2 * depth) + g.name;
        TextMeshProUGUI text = g.GetComponent<TextMeshProUGUI>();
        if (text != null) line += " \"" + text.text + "\"";
        Image image = g.GetComponent<Image>();
        if (image != null) line += " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
        Button button = g.GetComponent<Button>();
        if (button != null) line += button.interactable ? " interactable" : " not interactable";
        // Disabled behaviours are listed by type, for example "(Animator off)".
        foreach (Behaviour b in g.GetComponents<Behaviour>().Where(b => !b.enabled)) line += " (" + b.GetType().Name + " off)";
        Console.WriteLine(line);
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, depth + 1);
    }
}
