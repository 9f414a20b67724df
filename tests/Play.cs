/*
 * Drives the host's scenes as its commands do, each test from a fresh start.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static StringWriter output;

    // No saved progress, the statics as at launch, and the printed lines kept
    public static void Fresh()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.acceleration = new Vector3();
        BusSelec.BusSelected = 0;
        LevelSelection.levelSelected = 0;
        ModeSelection.mode = 1;
        output = new StringWriter();
        Console.SetOut(output);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    // The player picks an owned bus, an unlocked level and a mode, and the game play loads
    public static void Level(int bus, int level, int mode)
    {
        PlayerPrefs.SetInt("Bus" + bus, 1);
        PlayerPrefs.SetInt("Level", Math.Max(level, PlayerPrefs.GetInt("Level")));
        Commands.Open("BusSelection");
        for (int i = 0; i < bus; i++)
        {
            Run("click BusSelec.Right");
        }
        Run("click BusSelec.Select", "click LevelSelection.makeLevelSelected " + level, "click ModeSelection.Mode " + mode, "wait 1");
    }

    // Parks in each stop in turn and waits for what each stop sets off
    public static void Park(params string[] stops)
    {
        foreach (string stop in stops)
        {
            Run("enter " + stop, "wait 1", "wait 3");
        }
    }

    public static GameObject Obj(string name)
    {
        return Commands.FindObject(name);
    }

    public static bool Shown(string name)
    {
        return Obj(name).activeSelf;
    }

    public static T Get<T>()
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }

    public static int Count(string line)
    {
        return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
    }
}
