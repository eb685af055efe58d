// The program's start. Unity is not here: the stand-in in stubs/ runs the frames, Scenes builds
// each level's objects, and this reads typed commands, one a line, until quit or the end of the
// input.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Example
{
    const string usage = "commands: wait N | hold KEY N (W, S, UpArrow, DownArrow, M, Escape, Menu) | touch X Y [X Y ...] N | click X Y | pause true|false | focus true|false | show | quit";

    public static void Main()
    {
        Start();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Level 0 loaded and its first frame run.
    public static void Start()
    {
        Host.Start(Scenes.Names, Scenes.Build);
    }

    public static void Run(string line)
    {
        try
        {
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), line);
        }
        catch (FormatException)
        {
            Console.WriteLine(usage);
        }
    }

    static void Command(string[] word, string line)
    {
        KeyCode key;
        if (word.Length == 2 && word[0] == "wait")
            Host.Wait(int.Parse(word[1]));
        else if (word.Length == 3 && word[0] == "hold" && Enum.TryParse(word[1], out key))
            Host.Hold(key, int.Parse(word[2]));
        else if (word.Length >= 4 && word.Length % 2 == 0 && word[0] == "touch")
            Host.Touch(Points(word), int.Parse(word[word.Length - 1]));
        else if (word.Length == 3 && word[0] == "click")
            Host.Frame(new Vector2(Number(word[1]), Number(word[2])));
        else if (word.Length == 2 && word[0] == "pause")
            Host.Send("OnApplicationPause", bool.Parse(word[1]));
        else if (word.Length == 2 && word[0] == "focus")
            Host.Send("OnApplicationFocus", bool.Parse(word[1]));
        else if (line == "show")
            Console.Write(Show());
        else if (line == "quit")
            Application.Quit();
        else
            Console.WriteLine(usage);
    }

    // The screen: the level, time and sound, what OnGUI drew in the last frame, and each object
    // that has a script.
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        screen.AppendLine("level " + Application.loadedLevel + " " + Host.levels[Application.loadedLevel] + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture)
            + ", sound " + (AudioListener.pause ? "paused" : "on") + ", sounds heard " + AudioListener.heard);
        foreach (Drawn drawn in Host.drawn)
            screen.AppendLine((drawn.button ? "  button " : "  label \"") + drawn.text + (drawn.button ? " " : "\" ") + drawn.rect);
        foreach (GameObject o in Host.objects)
            if (o.GetComponent<MonoBehaviour>() != null)
                screen.AppendLine("  " + o.name + " " + o.transform.position
                    + (o.renderer != null ? " scale y " + o.transform.localScale.y.ToString("F2", CultureInfo.InvariantCulture) + " colour " + o.renderer.material.color : ""));
        return screen.ToString();
    }

    // The X Y pairs between "touch" and the number of frames.
    static Vector2[] Points(string[] word)
    {
        Vector2[] points = new Vector2[word.Length / 2 - 1];
        for (int i = 0; i < points.Length; i++)
            points[i] = new Vector2(Number(word[1 + 2 * i]), Number(word[2 + 2 * i]));
        return points;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
