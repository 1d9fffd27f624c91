// The start: does the engine's part for the scripts of src/. It builds the scenes, feeds the input
// read from standard input, runs the frames and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const string Usage = "usage: N [Button ...] [Axis=value ...]  (N frames of 1/60 s)  |  click Method  (a ButtonManager button)";

    static void Main(string[] args)
    {
        // Only the exact pair "--seed N" is read. Any other arguments are ignored, and a seed that
        // is not a number makes int.Parse throw.
        if (args.Length == 2 && args[0] == "--seed")
            UnityEngine.Random.InitState(int.Parse(args[1]));
        Scenes.Register();
        SceneManager.LoadScene(0);
        // A zero-length frame applies the pending load of index 0, builds the scene and runs its
        // scripts' Start and Update without advancing Time.time.
        Engine.Step(0);
        Print();
        string line;
        // Reading stops at the end of input or once a script has called Application.Quit.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            if (Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                Print();
            else
                Console.WriteLine(Usage);
        }
    }

    static bool Run(string[] words)
    {
        var buttons = new List<string>();
        var axes = new Dictionary<string, float>();
        int frames = 1;
        MethodInfo click = null;
        ButtonManager menu = null;
        // A click line has exactly two words. Frames keeps its starting value of 1, so the handler
        // is followed by one frame, and any scene load it asks for is applied at the end of that
        // frame.
        if (words.Length == 2 && words[0] == "click")
        {
            menu = SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.GetComponent<ButtonManager>()).FirstOrDefault(b => b != null);
            // DeclaredOnly limits the choice to public instance methods written on ButtonManager
            // itself. The method is then invoked with no arguments.
            click = typeof(ButtonManager).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (menu == null || click == null)
                return false;
        }
        else if (words.Length == 0 || !int.TryParse(words[0], out frames) || frames < 0)
            return false;
        else
            foreach (var word in words.Skip(1))
            {
                // For example, "3 Fire1 Horizontal=-1" holds Fire1 and sets Horizontal to -1 for
                // three frames. A word with more than one '=', or a value that does not parse,
                // rejects the whole line.
                var pair = word.Split('=');
                if (pair.Length == 1)
                    buttons.Add(word);
                else if (pair.Length == 2 && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                    axes[pair[0]] = value;
                else
                    return false;
            }
        // Input.Set replaces the buttons and all axes on each line. An axis not named reads 0, and
        // every listed button counts as pressed down on the first frame.
        Input.Set(buttons, axes);
        click?.Invoke(menu, null);
        // A count of 0 sets the input and prints the state without stepping.
        for (int i = 0; i < frames; i++)
            Engine.Step(1f / 60);
        return true;
    }

    static void Print()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine($"== scene {scene.buildIndex} {scene.name}, time {Time.time:F2} s");
        foreach (var root in scene.GetRootGameObjects())
            Print(root.transform, "");
        // Each texture drawn in the last OnGUI is shown by its rectangle and the colour of its
        // pixel (0, 0).
        foreach (var (position, image) in GUI.drawn)
            Console.WriteLine($"GUI {position} {image.GetPixel(0, 0)}");
    }

    static void Print(Transform transform, string indent)
    {
        var shown = transform.gameObject;
        var text = shown.GetComponent<Text>();
        // Rotation is printed only when some Euler angle is non-zero. A Text component adds its
        // string in quotes and its colour.
        Console.WriteLine($"{indent}{shown.name} {transform.position}"
            + (transform.eulerAngles.sqrMagnitude > 0 ? $" rotation {transform.eulerAngles}" : "")
            + (shown.activeSelf ? "" : " (inactive)")
            + (text == null ? "" : $" \"{text.text}\" {text.color}"));
        // Children are printed below their parent, two spaces deeper for each level.
        for (int i = 0; i < transform.childCount; i++)
            Print(transform.GetChild(i), indent + "  ");
    }
}
