/*
 * Drives the host for the tests: each start writes the given text to a new temporary preferences
 * file, points WHITERUN_PREFS at it and boots with Random seed 1, and the helpers then look up
 * components and saved values. Parallel tests are turned off because the engine's object list, the
 * console and the environment variable are shared by all of them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host on a fresh preferences file and drives it with the typed commands.
static class Gra
{
    /// <summary>
    /// Path of the current run's preferences file, which Pref reads back.
    /// </summary>
    static string prefs;

    public static void Start(string saved = "", bool editor = true)
    {
        prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, saved);
        Environment.SetEnvironmentVariable("WHITERUN_PREFS", prefs);
        Host.Boot(editor, 1);
    }

    // The game after New game, with one spell learned.
    public static Gracz Game(string saved = "", int spell = 0, bool editor = true)
    {
        Start(saved, editor);
        // The first Akcja marks the spell and the second takes it; the last wait is one frame.
        Run("call Menu.NowaGra", "wait 0.1", "call NowyPoziom.Akcja " + spell, "call NowyPoziom.Akcja " + spell, "wait 0.02");
        return Find<Gracz>();
    }

    public static string Run(params string[] commands)
    {
        // Captures everything the commands print, such as the unknown command or no method
        // messages, and restores the console even when a command throws.
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
                Host.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Ending() => Engine.objects.Select(g => g.GetComponent<Text>()).Where(t => t).Select(t => t.text)
        .FirstOrDefault(t => t == "Game Over" || t == "Stage Cleared");

    public static T Find<T>() => Engine.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    public static GameObject[] Named(string name) => Engine.objects.Where(g => g.name == name).ToArray();
    public static Text Text(string path) => GameObject.Find(path).GetComponent<Text>();
    /// <summary>
    /// Null when the key is absent; the first line with the key wins.
    /// </summary>
    public static string Pref(string key) => File.ReadAllLines(prefs).Select(l => l.Split('\t')).Where(p => p[0] == key).Select(p => p[1]).FirstOrDefault();
    /// <summary>
    /// Upgrades(1, 18) gives Ulepszenia, a tab, then 28 characters with 1 at indices 1 and 18 and 0
    /// elsewhere.
    /// </summary>
    public static string Upgrades(params int[] taken) => "Ulepszenia\t" + string.Concat(Enumerable.Range(0, 28).Select(i => taken.Contains(i) ? '1' : '0'));
}
