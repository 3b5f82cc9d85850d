using System;
using System.Linq;
using UnityEngine;

// Drives the host as a user does: scenes built by the host, typed commands, and what the screen,
// the log and PlayerPrefs show.
static class Game
{
    public static string Drawn => string.Join("\n", GUI.drawn);
    public static string Log => string.Join("\n", Debug.log);

    // prefs: "Key=value Key=value"
    public static void Start(int level, string prefs = "")
    {
        PlayerPrefs.values.Clear();
        foreach (var pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries)) PlayerPrefs.values[pref.Split('=')[0]] = pref.Split('=')[1];
        Debug.log.Clear();
        Program.Start(level);
    }

    public static void Run(string commands)
    {
        foreach (var line in commands.Split(';')) Program.Command(line);
    }

    // Mission n (from 1) loaded, its target screen shown and Start pressed.
    public static GameControllerAnimal Mission(int n, string prefs = "")
    {
        Start(1, "Value=" + (n - 1) + " senstivityValue=2 " + prefs);
        Run("wait 2.6; click 640 565");
        return Controller;
    }

    public static GameControllerAnimal Controller => GameObject.FindWithTag("Controller").GetComponent<GameControllerAnimal>();
    public static ArcherControll Archer => GameObject.FindWithTag("Player").GetComponent<ArcherControll>();
    public static Animal_AI[] Animals => GameObject.FindGameObjectsWithTag("enemy").Select(a => a.GetComponent<Animal_AI>()).ToArray();
    public static int Count(string text) => Log.Split('\n').Count(l => l == text);

    public const string Fire = "click 1185 675";
}
