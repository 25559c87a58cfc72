/*
 * Plays the game with no screen from standard input. Main registers the scenes, loads scene 0, and
 * passes each line to Execute until the line is "quit", input ends or Engine.quit is set. Execute
 * turns the first word into Engine calls, and each command ends with at least one frame. Click and
 * Show only look at objects that are active in the hierarchy, as returned by Engine.Scene().
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the phone's host would and plays it from typed commands, one a line:
/// wait S, click NAME, tap X Y, hold X Y S, key Escape, show, quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load(0);
        string line;
        // Engine.quit is checked before reading, so once the game has quit the loop stops without
        // waiting for another line.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // RemoveEmptyEntries means repeated spaces make no empty words. A blank line returns
        // without printing anything.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    Engine.Run(Number(words[1]));
                    return;
                case "click":
                    // The remaining words are joined back together, so a name with spaces works.
                    // Double spaces collapse to one: "click Main  Menu" looks for "Main Menu".
                    Click(string.Join(" ", words.Skip(1)));
                    return;
                case "tap":
                    Engine.Press(new Vector3(Number(words[1]), Number(words[2])));
                    // A tap is two frames: one with the press held, and one after the release.
                    Engine.Frame();
                    Engine.Release();
                    Engine.Frame();
                    return;
                case "hold":
                    Engine.Press(new Vector3(Number(words[1]), Number(words[2])));
                    Engine.Run(Number(words[3]));
                    Engine.Release();
                    Engine.Frame();
                    return;
                case "key":
                    // Enum.Parse is case-sensitive and throws ArgumentException for an unknown key
                    // name, which the catch below handles.
                    Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Engine.Frame();
                    return;
                case "show":
                    Show();
                    return;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // A missing argument raises IndexOutOfRangeException, a word that is not a number
            // raises FormatException, and a bad key name raises ArgumentException. All three print
            // this message and skip the rest of the command.
            Console.WriteLine("Cannot read: " + line);
            return;
        }
        // Every case returns, so this line is reached only when the first word matches no command.
        Console.WriteLine("Unknown command: " + line);
    }

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses with a dot whatever the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>Clicks the active, interactable button of that name, then runs a frame.</summary>
    public static void Click(string name)
    {
        // Takes the first active object with this name that has a Button. Inactive objects, and
        // matches without a Button, are skipped.
        Button button = Engine.Scene().Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null) Console.WriteLine("No active button named " + name);
        else if (!button.interactable) Console.WriteLine("The button " + name + " is not interactable");
        else
        {
            button.onClick.Invoke();
            Engine.Frame();
        }
    }

    static void Show()
    {
        foreach (GameObject go in Engine.Scene().Where(g => g.activeInHierarchy))
        {
            string line = go.name;
            if (go.tag != "Untagged") line += " [" + go.tag + "]";
            // Only objects with a Collider2D print their world position.
            if (go.GetComponent<Collider2D>() != null) line += " at " + go.transform.position;
            if (go.GetComponent<Text>() != null) line += ": \"" + go.GetComponent<Text>().text + "\"";
            if (go.GetComponent<Button>() != null) line += go.GetComponent<Button>().interactable ? " (button)" : " (button, not interactable)";
            Console.WriteLine(line);
        }
        foreach (string parameter in new[] { "MainMusicVolume", "SfxVolume" })
        {
            // Prints the value in dB when GetFloat reports one, and "not set" otherwise.
            Console.WriteLine(parameter + ": " + (Scenes.mixer.GetFloat(parameter, out float value) ? value + " dB" : "not set"));
        }
    }
}
