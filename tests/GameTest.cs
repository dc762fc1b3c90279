using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program afresh for each test and drives it with the host's commands.
public abstract class GameTest
{
    protected GameTest()
    {
        Program.Start();
    }

    // Runs the commands and returns all that they printed.
    protected static string Play(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
            {
                Program.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    // A returning player, past the tutorial and with the level unlocked, starts it and waits out
    // the loading screen.
    protected static string StartLevel(int level)
    {
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, Math.Max(level, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1)));
        PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        return Play("wait 0.1", "click Level" + level, "click selectButton", "wait 2.1");
    }

    protected static string Kills(int level, int count)
    {
        string printed = "";
        for (int i = 0; i < count; i++)
        {
            printed += Play("event Level" + level + " EnemiesKilled");
        }
        return printed;
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }
}
