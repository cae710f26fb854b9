/*
 * A console driver for the game. Main boots the Intro scene and then feeds each standard-input
 * line to Run until input ends or the engine reports a quit, saving PlayerPrefs afterwards. Run
 * takes the first word as the command and passes the rest unchanged. `click` invokes a public
 * method on an active script through reflection. `tap` sends a screen point built from coordinates
 * or from a named object's position. `key` supports only Escape, `wait` advances frames, and
 * `show` prints the current state. Each click, tap or key command advances exactly one frame after
 * acting, so its effects are visible to the next command.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the scenes, runs frames and reads one command a line from standard input.
/// </summary>
public static class Player
{
    public static void Main()
    {
        Boot();
        string line;
        // The loop also ends when `Console.ReadLine` returns null at end of input.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        // Saving happens only after the loop, whether it ended by a quit or by end of input.
        PlayerPrefs.Save();
    }

    /// <summary>Registers the scenes, loads Intro and lets the first second run.</summary>
    public static void Boot()
    {
        Scenes.Register();
        Engine.LoadSceneNow("Intro");
        Wait(1f);
    }

    public static void Run(string line)
    {
        // Splitting into at most two parts keeps spaces in the argument. For example, "click A.B
        // some name" gives "click" and "A.B some name". A blank line yields no words and is
        // ignored.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "click":
                Click(rest);
                break;
            case "tap":
                Tap(rest);
                break;
            case "key":
                if (rest == "Escape")
                {
                    Input.Key(KeyCode.Escape);
                    Engine.Frame();
                }
                else
                {
                    Console.WriteLine("unknown key: " + rest);
                }
                break;
            case "wait":
                // The invariant culture makes "0.5" parse the same way whatever the machine's
                // locale.
                if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    Wait(seconds);
                }
                else
                {
                    Console.WriteLine("wait needs seconds: " + rest);
                }
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is `seconds / FrameTime`, rounded to even. For example, 2.5 frames
        // rounds to 2. The loop stops early once a quit is requested.
        for (int i = 0; i < Math.Round(seconds / Engine.FrameTime) && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>What a UI button does: calls a public method on the scene's active component of that type.</summary>
    static void Click(string target)
    {
        // Only the first space splits, so the argument after "Type.Method" may itself contain
        // spaces.
        string[] parts = target.Split(' ', 2);
        string[] typeAndMethod = parts[0].Split('.');
        if (typeAndMethod.Length != 2)
        {
            Console.WriteLine("click needs Type.Method: " + target);
            return;
        }
        // `FindObjectsOfType` returns only active objects. The first script whose simple type name
        // matches is used.
        MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(c => c.GetType().Name == typeAndMethod[0]);
        if (script == null)
        {
            Console.WriteLine("no active " + typeAndMethod[0]);
            return;
        }
        // An argument that parses as an integer is passed as an int, otherwise as a string. The
        // method is then chosen by name and parameter count only, and the first match wins.
        object[] args = parts.Length > 1 ? new object[] { int.TryParse(parts[1], out int n) ? n : (object)parts[1] } : new object[0];
        MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == typeAndMethod[1] && m.GetParameters().Length == args.Length);
        if (method == null)
        {
            Console.WriteLine("no method " + parts[0]);
            return;
        }
        // For a string parameter the raw text is restored, so "5" arrives as "5" rather than as an
        // int.
        if (args.Length == 1 && method.GetParameters()[0].ParameterType == typeof(string))
        {
            args[0] = parts[1];
        }
        else if (args.Length == 1 && method.GetParameters()[0].ParameterType == typeof(GameObject))
        {
            // A button wired to an object of the scene, such as a panel to show.
            args[0] = Resources.FindObjectsOfTypeAll<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == parts[1]);
        }
        // A failed lookup gives null, and null is no instance of any type, so it fails here. An
        // int parameter given "abc" fails here too.
        if (args.Length == 1 && !method.GetParameters()[0].ParameterType.IsInstanceOfType(args[0]))
        {
            Console.WriteLine("no such argument for " + parts[0] + ": " + parts[1]);
            return;
        }
        try
        {
            method.Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            // Exceptions thrown inside the invoked method are logged, and the frame below still
            // runs.
            Debug.LogException(e.InnerException);
        }
        Engine.Frame();
    }

    static void Tap(string target)
    {
        string[] xy = target.Split(' ');
        Vector2 point;
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            point = new Vector2(x, y);
        }
        else
        {
            // `GameObject.Find` finds only active objects. The object's world position is
            // converted to a screen point through the main camera.
            GameObject go = GameObject.Find(target);
            if (go == null || Camera.main == null)
            {
                Console.WriteLine("nothing to tap named " + target);
                return;
            }
            point = Camera.main.WorldToScreenPoint(go.transform.position);
        }
        Input.Tap(point);
        Engine.Frame();
    }

    /// <summary>Prints what a screen would show: the active panels, every active Text and the coins.</summary>
    public static void Show()
    {
        Console.WriteLine("scene: " + Engine.CurrentScene);
        // Only active objects are found, so this lists the panels that are currently shown.
        Console.WriteLine("panels: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Menu>().Select(m => m.gameObject.name)));
        // Texts that are hidden in the hierarchy or empty are left out.
        foreach (Text text in Resources.FindObjectsOfTypeAll<Text>().Where(t => t.gameObject.activeInHierarchy && t.text.Length > 0))
        {
            Console.WriteLine("  " + PathOf(text.transform) + ": " + text.text);
        }
        HiddenObject[] board = UnityEngine.Object.FindObjectsOfType<HiddenObject>();
        if (board.Length > 0)
        {
            // The board line appears only in scenes with active hidden objects.
            Console.WriteLine("board: " + string.Join(", ", board.Select(h => h.gameObject.name + " " + h.translatedWord)));
        }
        Console.WriteLine("coins: " + GeneralSettings.coins);
    }

    static string PathOf(Transform t)
    {
        // The path is built recursively from the root, for example "Canvas/gamePlayMenu/timeText".
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
