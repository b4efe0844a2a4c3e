// Plays the engine's part for one script of src/, as a Unity scene does:
//   dotnet run --project example -- SCRIPT [NAME=VALUE ...] [BUTTON]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs one MonoBehaviour script from the command line and prints what it shows over time. The
/// script type is looked up by name in the assembly that holds MainMenu. Its public Text and
/// GameObject fields are filled, and NAME=VALUE arguments go to public fields, the starting scene,
/// seconds of play, the ready ad or saved keys. The scene is loaded and the script is started and
/// then played one second at a time, with a snapshot after each step. An optional button method is
/// called by name, then the quit flag and the saved keys are reported.
/// </summary>
static class Program
{
    static int Main(string[] args)
    {
        // args[0] must be a full type name in that assembly; an unknown name gives null and falls
        // through to the usage text.
        var type = args.Length == 0 ? null : typeof(MainMenu).Assembly.GetType(args[0]);
        if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour)))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT [NAME=VALUE ...] [BUTTON]");
            Console.Error.WriteLine("SCRIPT: MainMenu, Timer or AdThenLevelN; NAME: an Inspector field, scene, seconds, ad or a saved key");
            return 2;
        }
        var script = (MonoBehaviour)Activator.CreateInstance(type);
        var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
        foreach (var field in fields)
        {
            // Only these two field types get fresh objects, so Show has something to print and the
            // script's writes to them land on a real object.
            if (field.FieldType == typeof(Text) || field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Activator.CreateInstance(field.FieldType));
            }
        }

        string scene = "Main Menu", button = null;
        float seconds = 0;
        var keys = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            // An argument without '=' is the button; if several are given, the last one wins.
            int equals = args[i].IndexOf('=');
            if (equals < 0)
            {
                button = args[i];
                continue;
            }
            // The split is at the first '=', so "a=b=c" sets a to "b=c".
            string name = args[i].Substring(0, equals), value = args[i].Substring(equals + 1);
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public);
            // A public field wins over the names scene, seconds and ad; the invariant culture
            // means "2.5" reads as 2.5 in any locale.
            if (field != null)
                field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            else if (name == "scene")
                scene = value;
            else if (name == "seconds")
                seconds = float.Parse(value, CultureInfo.InvariantCulture);
            else if (name == "ad")
                Advertisement.readyAd = Enum.Parse<ShowResult>(value);
            else
            {
                // Any other name becomes a saved key and is remembered, so the end report can tell
                // whether the script erased it.
                PlayerPrefs.SetString(name, value);
                keys.Add(name);
            }
        }

        // Subscribed before the first load so the starting scene's load is printed too.
        SceneManager.sceneLoaded += name => Console.WriteLine($"scene \"{name}\" loaded (build index {Application.loadedLevel})");
        SceneManager.LoadScene(scene);
        // Zero seconds runs Start without a frame, which gives the "start" snapshot.
        PlayerLoop.Play(script, 0);
        Show(script, fields, "start");
        // seconds is a float, so seconds=2.5 plays two whole seconds: 3 <= 2.5 fails.
        for (int second = 1; second <= seconds; second++)
        {
            PlayerLoop.Play(script, 1);
            Show(script, fields, second + "s");
        }
        if (button != null)
        {
            Console.WriteLine($"button {button}");
            // GetMethod finds public methods only; an unknown name gives null and Invoke throws.
            type.GetMethod(button).Invoke(script, null);
        }
        Console.WriteLine($"asked to quit: {(Application.quitRequested ? "yes" : "no")}");
        foreach (var key in keys)
        {
            Console.WriteLine($"saved key {key}: {(PlayerPrefs.HasKey(key) ? "still saved" : "erased")}");
        }
        return 0;
    }

    // Prints the script's Text fields and which of its GameObjects are active.
    static void Show(MonoBehaviour script, FieldInfo[] fields, string when)
    {
        var shown = new List<string>();
        foreach (var field in fields)
        {
            var value = field.GetValue(script);
            if (value is Text text)
                shown.Add($"{field.Name} \"{text.text}\"");
            else if (value is GameObject gameObject)
                shown.Add($"{field.Name} {(gameObject.activeSelf ? "active" : "inactive")}");
        }
        // A script with neither field type prints no snapshot lines.
        if (shown.Count > 0)
            Console.WriteLine($"{when}: {string.Join(", ", shown)}");
    }
}
