using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the host as a user would, on a PlayerPrefs file of the test's own.</summary>
static class Play
{
    static readonly StringWriter output = new StringWriter();

    /// <summary>Starts the game at its main menu and returns what it printed.</summary>
    public static string Start(string prefs = "", bool android = false)
    {
        File.WriteAllText("PlayerPrefs.txt", prefs);
        Console.SetOut(output);
        output.GetStringBuilder().Clear();
        Host.Begin(android);
        return output.ToString();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands)
            Host.Do(command);
        return output.ToString();
    }

    public static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
    public static bool On(string name) => Find(name).activeSelf;
    public static bool Shown(string name) => Find(name).GetComponent<Behaviour>().enabled;
    public static string Scene => Engine.Scenes[Engine.loaded].name;
}
