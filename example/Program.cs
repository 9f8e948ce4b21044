// The start: does the host's part that Unity would (scenes, device input, the screen) on the engine
// stand-in. It builds the boot scene, runs the game, then reads one command a line from standard
// input until "quit" or the end of input, printing what each did.
using System;
using System.Globalization;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes, loads the boot scene and runs 2.5 seconds, then reads lines from
/// standard input and hands each to Run as one command. Blank lines and lines starting with "#" are
/// skipped, and every other line is echoed after "&gt; " and split on single spaces. Run returns
/// false only for "quit", which has already sent OnApplicationQuit, so Main returns at once. When
/// input simply ends, the loop exits and Main sends OnApplicationQuit itself. Commands that end
/// with break get one extra Host.Frame, while those that return early do not.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene(Scenes.Boot);
        // This runs past the 2-second Splash state of the boot scene, whose end sets is_AnimEnd,
        // before the first command is read.
        Host.RunSeconds(2.5f);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Returning here skips the OnApplicationQuit below, which the quit command has already
            // sent.
            if (!Run(line.Split(' ')))
            {
                return;
            }
        }
        Host.Notify("OnApplicationQuit");
    }

    /// <summary>Runs one command; false once the app quits.</summary>
    static bool Run(string[] words)
    {
        // rest is every word after the command, so names with spaces work for click; for a
        // one-word command it is the empty string.
        string command = words[0], rest = string.Join(" ", words, 1, words.Length - 1);
        // Other commands look up only words[1], so their target names cannot hold spaces.
        GameObject target = words.Length > 1 ? Host.Find(words[1]) : null;
        float x, y;
        switch (command)
        {
            case "wait":
                // wait advances time through RunSeconds, so it skips the extra Frame at the end.
                Host.RunSeconds(Number(words[1]));
                return true;
            case "click":
                GameObject button = Host.Find(rest);
                if (button == null || !Host.Click(button)) Console.WriteLine("no active button " + rest);
                break;
            case "type":
                if (target == null || target.GetComponent<InputField>() == null) Console.WriteLine("no active input field " + words[1]);
                else target.GetComponent<InputField>().text = string.Join(" ", words, 2, words.Length - 2);
                break;
            case "key":
                KeyCode key;
                // The parse is case-sensitive, so the word must match the KeyCode name exactly.
                if (Enum.TryParse(words[1], out key)) Host.PressKey(key);
                else Console.WriteLine("no key " + words[1]);
                break;
            case "stick":
                x = Number(words[1]);
                y = Number(words[2]);
                GameObject stick = Host.Find("New Joystick");
                if (stick == null) Console.WriteLine("no joystick on the screen");
                else stick.GetComponent<ETCJoystick>().Hold(x, y);
                break;
            case "drag":
                GameObject area = Host.Find("RoleTouchArea");
                if (area == null) Console.WriteLine("nothing to drag on the screen");
                else Host.Drag(area, Number(words[1]));
                return true;
            case "send":
                if (target == null) Console.WriteLine("no active object " + words[1]);
                else target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
                break;
            case "collide":
                GameObject other = Host.Find(words[2]);
                if (target == null || other == null) Console.WriteLine("no active objects " + words[1] + " and " + words[2]);
                else Host.Collide(target, other);
                break;
            case "ads":
                // Any word other than "nofill" turns ad fill back on.
                AdService.NoFill = words[1] == "nofill";
                return true;
            case "pause":
            case "resume":
                // pause sends true and resume sends false.
                Host.Notify("OnApplicationPause", command == "pause");
                return true;
            case "show":
                // A bare "show" passes a null target to Host.Show; a name that matches no active
                // object prints a message instead.
                if (words.Length > 1 && target == null) Console.WriteLine("no active object " + words[1]);
                else Console.Write(Host.Show(target));
                return true;
            case "quit":
                Host.Notify("OnApplicationQuit");
                return false;
            default:
                Console.WriteLine("unknown command " + command);
                return true;
        }
        // Each command that changes state without advancing time gets one frame, so its effects
        // run before the next line.
        Host.Frame();
        return true;
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every locale; a word that is not a
    /// number makes float.Parse throw.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>A message argument: a whole number, a number, or the text as it is.</summary>
    static object Argument(string word)
    {
        int whole;
        float number;
        // Integers are tried first, so "3" becomes an int, "0.5" becomes a float and "abc" stays a
        // string.
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) return whole;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
        return word;
    }
}
