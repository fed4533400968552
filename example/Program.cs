using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: starts in scene 0 and takes one typed command a line (see README.md).
/// </summary>
public static class Program
{
    public static bool running;

    static Program()
    {
        // Quitting stops the read loop and any run in progress, since both check running before
        // the next step.
        Application.quitting += () => running = false;
    }

    public static void Main()
    {
        Start();
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        running = true;
        Engine.Start(Scenes.Build);
    }

    public static void Command(string line)
    {
        // Runs of spaces give no empty words, and a blank line gives none at all, so it returns
        // silently.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return;
                case "axis" when words.Length == 3:
                    // Invariant culture makes "0.5" parse the same on every machine.
                    Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    return;
                case "button" when words.Length == 2:
                    Input.Press(words[1]);
                    return;
                case "key" when words.Length == 3:
                    // Any second word but "1" releases the key; a name outside KeyCode throws and
                    // falls through to the reply below.
                    Input.SetKey(Enum.Parse<KeyCode>(words[1]), words[2] == "1");
                    return;
                case "run" when words.Length == 2:
                    // A count of 0 or less runs no frame but still prints the state.
                    for (int i = int.Parse(words[1]); i > 0 && running; i--)
                    {
                        Engine.Frame();
                    }
                    Console.WriteLine(FormattableString.Invariant($"time {Time.time:F2} scene {SceneManager.GetActiveScene().buildIndex}"));
                    return;
                case "quit":
                    running = false;
                    return;
                case "click" when words.Length is 3 or 4:
                case "show" when words.Length == 2:
                    var target = GameObject.Find(words[1]);
                    if (target == null)
                    {
                        Console.WriteLine("no object " + words[1]);
                    }
                    else if (words[0] == "show")
                    {
                        Show(target);
                    }
                    else
                    {
                        // Without a fourth word, null is sent as the argument.
                        target.SendMessage(words[2], words.ElementAtOrDefault(3));
                    }
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
        }
        // Reached by an unknown command, a wrong word count or a value that fails to parse.
        Console.WriteLine("not understood: " + line);
    }

    static void Show(GameObject target)
    {
        Console.WriteLine($"{target.name} at {target.transform.position} active {target.activeInHierarchy}");
        foreach (var component in target.GetComponents<Component>())
        {
            Console.WriteLine($"  {component.GetType().Name}{(component is Behaviour b ? " enabled " + b.enabled : "")}: {Fields(component)}");
        }
    }

    /// <summary>
    /// The fields of the object's own types, those of the engine's base classes left out.
    /// </summary>
    static string Fields(object value)
    {
        var parts = new List<string>();
        // Stops at the engine base classes so their fields are left out; other objects go up to
        // object.
        for (var type = value.GetType(); type != typeof(object) && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                parts.Add(field.Name + "=" + Text(field.GetValue(value)));
            }
        }
        return string.Join(" ", parts);
    }

    /// <summary>
    /// String comes before IEnumerable so text is not split into characters; nested classes print
    /// their fields recursively.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        string s => s,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
        _ when value.GetType().IsNested && value.GetType().IsClass => "{" + Fields(value) + "}",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString()
    };
}
