/*
 * Drives the scene from text. Main takes an optional WIDTHxHEIGHT argument, calls Scene.Load once,
 * then hands each input line to Run until input ends. Run dispatches to the engine's frame and
 * touch calls, or to Click, which calls a script method by reflection, or to Show, which prints
 * what a renderer would draw.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's host: loads the scene, then runs one command a line from standard input:
/// frames N, tap X Y, click OBJECT METHOD [N], show. Prefs are kept in the working folder.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // An argument such as 720x1280 gives a 720 by 1280 screen. An argument without an x leaves
        // a single entry, so size[1] throws.
        int[] size = args.Length > 0 ? args[0].Split('x').Select(int.Parse).ToArray() : new[] { 1080, 2340 };
        Scene.Load("player-prefs.txt", size[0], size[1]);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "frames":
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "tap":
                // The invariant culture makes 1.5 parse the same under any system locale.
                Engine.Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "click":
                // Each word after the method name must be an integer, boxed so that Invoke can
                // pass it to an int parameter.
                Click(words[1], words[2], words.Skip(3).Select(w => (object)int.Parse(w)).ToArray());
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("commands: frames N | tap X Y | click OBJECT METHOD [N] | show");
                break;
        }
    }

    /// <summary>A button press: the method of that name on a component of the active object.</summary>
    static void Click(string objectName, string methodName, object[] arguments)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            Console.WriteLine($"no active object '{objectName}'");
            return;
        }
        foreach (Component component in target.GetComponents<Component>())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
            // The first component, in order, that has a public instance method of that name with a
            // matching parameter count wins. Overloads of that name make GetMethod throw.
            if (method != null && method.GetParameters().Length == arguments.Length)
            {
                method.Invoke(component, arguments);
                return;
            }
        }
        Console.WriteLine($"'{objectName}' has no method {methodName} taking {arguments.Length} number(s)");
    }

    /// <summary>The camera, each active object with a sprite, image or text, and this frame's GUI labels.</summary>
    static void Show()
    {
        Camera camera = Camera.main;
        Console.WriteLine($"camera {camera.transform.position} size {camera.orthographicSize:0.00}");
        foreach (GameObject g in Engine.All().Where(g => g.activeInHierarchy))
        {
            // Text wins over sprites. A SpriteRenderer or Image without a sprite prints "-", and
            // an object with none of these is skipped.
            string look = g.GetComponent<Text>() is Text text ? "\"" + text.text.Replace("\n", "\\n") + "\""
                : (g.GetComponent<SpriteRenderer>()?.sprite ?? g.GetComponent<Image>()?.sprite)?.name
                ?? (g.GetComponent<SpriteRenderer>() != null || g.GetComponent<Image>() != null ? "-" : null);
            if (look != null)
            {
                // UI objects print their anchored position, and others their world position cut to
                // x and y.
                Vector2 place = g.transform is RectTransform rect ? rect.anchoredPosition : g.transform.position;
                Console.WriteLine($"{g.name} [{g.tag}] {place} {look}");
            }
        }
        foreach (string label in Engine.Labels)
        {
            Console.WriteLine("label: " + label);
        }
    }
}
