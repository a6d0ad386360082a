/*
 * Drives a Scene from text commands by dispatching each line on its first word and catching any
 * exception, so one bad line prints an error and the loop goes on.
 */
using System;
using System.Linq;
using UnityEngine;

// Does the host's part: builds the scene, runs Start, then reads one command a line from standard
// input (frame, press, click, show) until it ends, and saves PlayerPrefs as Unity does on quit.
Scene scene = new Scene();
scene.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        switch (words[0])
        {
            case "frame":
                int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                for (int i = 0; i < frames; i++) scene.Frame();
                break;
            case "press":
                // Words after the third are joined back with spaces and typed by Value, so "press
                // a b hello world" passes the string "hello world"; with no such words the value
                // is null.
                if (!scene.Press(words[1], words[2], words.Length > 3 ? Value(string.Join(" ", words.Skip(3))) : null))
                    Console.WriteLine("unknown object: " + words[1]);
                break;
            case "click":
                if (!scene.Click(words[1], int.Parse(words[2])))
                    Console.WriteLine("no interactable button " + words[2] + " in " + words[1]);
                break;
            case "show":
                GameObject target = words.Length > 1 ? scene.Find(words[1]) : null;
                // With no name, Show receives null.
                Console.WriteLine(words.Length > 1 && target == null ? "unknown object: " + words[1] : scene.Show(target));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }
    catch (Exception error)
    {
        // A missing argument throws IndexOutOfRangeException and a bad number throws
        // FormatException; either ends here as one line.
        Console.WriteLine("error: " + (error.InnerException ?? error).Message);
    }
}
PlayerPrefs.Save();

// The int parse runs before the bool parse, so "1" becomes 1, "true" becomes true, and any other
// text stays a string.
static object Value(string text)
{
    if (int.TryParse(text, out int number)) return number;
    if (bool.TryParse(text, out bool flag)) return flag;
    return text;
}
