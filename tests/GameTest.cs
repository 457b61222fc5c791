using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the example's scenes and plays typed commands through the example's own Commands.</summary>
public abstract class GameTest
{
    // The game's statics as a new process has them; each launch puts them back, as restarting the app does.
    static readonly List<(FieldInfo field, object value)> statics = typeof(GameController).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

    /// <summary>A fresh launch of the scene, with the saved prefs given as "key=value" lines.</summary>
    protected static void Launch(string scene, string prefs = "", int seed = 1)
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        string file = Path.Combine(Path.GetTempPath(), "zombie-runner-test-prefs.txt");
        File.WriteAllText(file, prefs.Replace(' ', '\n'));
        Commands.Start(scene, file, seed);
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    protected static string Do(params string[] commands)
    {
        int from = Host.Log.Count;
        foreach (string command in commands) Commands.Run(command);
        string printed = string.Join("\n", Host.Log.Skip(from));
        Assert.DoesNotContain("ERROR", printed);
        return printed;
    }

    protected static GameObject Get(string name) => Host.Objects.First(g => g.name == name);

    protected static Vector3 Position(string name) => Get(name).transform.position;

    protected static int Count(string name) => Host.Objects.Count(g => g.name == name);
}
