/*
 * Drives the game from standard input as a text console. Begin registers the scenes and loads the
 * splash scene. Each input line then goes to Do, which turns it into a button press, a mouse move,
 * a pointer event, the start call or a wait, and runs the frames for it through Engine. After each
 * accepted line, Status prints the scene as one line of name=value fields read back from the live
 * objects; a refused line prints only a refusal. Everything rests on Engine's shared static state,
 * so Begin must run before Do or Status.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the host's part: loads Splash_Screen, takes one typed line a step and prints the screen as a status line.
/// </summary>
public static class Player
{
    /// <summary>
    /// Accepted only as the whole trimmed line, so "Tab" matches but "tab" or "Tab x" does not.
    /// Each is handed to Engine.Press, which makes Input.GetButtonDown true for it only in the
    /// frame Do runs next.
    /// </summary>
    static readonly string[] buttonNames = { "Left", "Right", "Up", "Down", "Tab", "Escape", "Space", "1", "2", "3", "4", "F1", "Left_Click" };

    public static void Main()
    {
        Begin();
        Console.WriteLine(Status());
        string line;
        // The loop ends at end of input or once a script calls Application.Quit, which sets
        // Engine.Quitting. The status printed before the loop shows the splash scene at t=0.0.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            if (Do(line.Trim()))
            {
                Console.WriteLine(Status());
            }
        }
    }

    /// <summary>
    /// Registers the two scenes and loads Splash_Screen, as Unity does when the game starts.
    /// </summary>
    public static void Begin()
    {
        Scenes.Register();
        Engine.Start("Splash_Screen");
    }

    /// <summary>
    /// Takes one line: a button pressed, the mouse moved, a pointer event, the start button, or a wait.
    /// </summary>
    /// <returns>False when the line is refused.</returns>
    public static bool Do(string line)
    {
        // Empty entries are dropped, so "wait   2" still gives two words; it also means a pointer
        // target's name cannot contain a space.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Action events = null;
        if (buttonNames.Contains(line))
        {
            // The press goes into pressedNext; the single Engine.Frame at the end of this method
            // moves it into the pressed set and clears it after that frame's coroutines.
            Engine.Press(line);
        }
        else if (words.Length == 3 && words[0] == "mouse" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
        {
            Input.mousePosition = new Vector3(x, y);
        }
        else if (words.Length == 3 && words[0] == "pointer" && GameObject.Find(words[2]) is GameObject target
            && (events = Pointer(words[1], target)) != null)
        {
        }
        else if (line == "StartGame" && Engine.Scene == "Splash_Screen")
        {
            // Only accepted while the splash scene is loaded. The method is bound now but called
            // inside the next frame, after physics and before Update, through Engine.Run, which
            // prints any exception instead of throwing.
            events = GameObject.Find("LevelManager").GetComponent<LevelManager>().StartGame;
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0)
        {
            // Frames are counted at Time.deltaTime of 0.02 s, so "wait 1" runs 50 frames. "wait 0"
            // runs none but is still accepted and prints a status. The loop stops early if the
            // game quits.
            for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Engine.Quitting; frame++)
            {
                Engine.Frame();
            }
            // Returning here skips the Engine.Frame below, so a wait runs exactly the rounded
            // count of frames.
            return true;
        }
        else
        {
            Console.WriteLine("refused: " + line);
            return false;
        }
        // Every other accepted line runs exactly one frame; events is null for a button or mouse
        // line.
        Engine.Frame(events);
        return true;
    }

    /// <summary>
    /// The pointer event of that kind for the target's handler, as Unity's event system gives it, or null where it has none.
    /// </summary>
    static Action Pointer(string kind, GameObject target)
    {
        // One event object is made per call and captured by the returned lambda, so the handler
        // receives it only when Engine.Frame invokes the action.
        var data = new PointerEventData();
        switch (kind)
        {
            case "enter":
                // GetComponent filters with OfType, so an interface type finds the first component
                // that implements it.
                var enter = target.GetComponent<IPointerEnterHandler>();
                return enter == null ? null : () => enter.OnPointerEnter(data);
            case "click":
                var click = target.GetComponent<IPointerClickHandler>();
                return click == null ? null : () => click.OnPointerClick(data);
            case "exit":
                var exit = target.GetComponent<IPointerExitHandler>();
                return exit == null ? null : () => exit.OnPointerExit(data);
            default:
                return null;
        }
    }

    /// <summary>
    /// The screen as one line of name=value fields.
    /// </summary>
    public static string Status()
    {
        // Outside the game scene the line holds only time and scene, e.g. "t=0.0
        // scene=Splash_Screen".
        var status = "t=" + Number(Time.time) + " scene=" + Engine.Scene;
        if (Engine.Scene != "GGJ_Project_Scene")
        {
            return status;
        }
        var network = GameObject.Find("CommandNetwork").GetComponent<CommandNetwork>();
        // A slot with no sprite prints "-", so eight empty slots give "slots=-,-,-,-,-,-,-,-". The
        // prompt counts as shown only while its Image alpha is above 0.
        status += " score=" + GameObject.Find("Score").GetComponent<Text>().text
            + " earth=" + Object.FindObjectsOfType<Earth>().Select(e => e.CurrentHealth).FirstOrDefault()
            + " network=" + network.cnState
            + " prompt=" + (GameObject.Find("CommandPrompt").GetComponent<Image>().color.a > 0 ? "shown" : "hidden")
            + " slots=" + string.Join(",", Enumerable.Range(1, 8).Select(i => GameObject.Find("Slot" + i).GetComponent<Image>().sprite?.name ?? "-"));
        for (int i = 1; i <= 4; i++)
        {
            var satellite = GameObject.Find("Satellite " + i);
            // Selection is read from the alpha of the satellite's highlight sprite, which the game
            // scene builds at alpha 0.
            var selected = satellite.GetComponent<Satellite>().selectedImage.GetComponent<SpriteRenderer>().color.a > 0;
            status += " sat" + i + "=" + (satellite.GetComponent<SatelliteAbilities>().IsDisabled() ? "disabled" : "ok")
                + (selected ? ",selected," : ",") + Place(satellite.transform);
        }
        for (int i = 1; i <= 4; i++)
        {
            var button = Scenes.Buttons[i - 1];
            // A button that is not active in the hierarchy prints "hidden" instead of its sprite
            // name.
            status += " button" + i + "=" + (button.activeInHierarchy ? button.GetComponent<Image>().sprite.name : "hidden");
        }
        return status + " fighters=" + Object.FindObjectsOfType<AlienFighter>().Length
            + " missiles=" + Object.FindObjectsOfType<Missile>().Length
            + " powershots=" + Object.FindObjectsOfType<Powershot>().Length
            + " lasers=" + Object.FindObjectsOfType<Laser>().Length
            + " shields=" + Object.FindObjectsOfType<Shield>().Length
            + " jams=" + Object.FindObjectsOfType<Jam>().Length
            + " spawner=" + Place(Object.FindObjectsOfType<AlienFighterSpawner>()[0].transform);
    }

    static string Place(Transform transform)
    {
        // Satellite 1 as built, at (6,0), prints "6.0,0.0".
        return Number(transform.position.x) + "," + Number(transform.position.y);
    }

    static string Number(float value)
    {
        // Rounds to two places and prints at least one decimal: 2 gives "2.0" and 1.256 gives
        // "1.26". Adding 0 turns a negative zero, such as the result of rounding -0.001, into 0,
        // so it prints "0.0" rather than "-0.0".
        return (Math.Round(value, 2) + 0).ToString("0.0#", CultureInfo.InvariantCulture);
    }
}
