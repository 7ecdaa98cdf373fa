using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in static fields: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new session of examples/Play from the main screen, with the menu's settings at their start values.
public abstract class GameTest
{
    /// <summary>
    /// Static fields persist from test to test, so every setting is put back before the session
    /// starts.
    /// </summary>
    protected GameTest()
    {
        MainButtons.difficulty = 2f;
        MainButtons.LowQuality = false;
        MainButtons.speed = 3f;
        EnemyManager.wavetimes = 30;
        DayNightCycleManager.IsDay = true;
        Movement.IsUpgrading = false;
        Movement.xpcount = 0f;
        Time.timeScale = 1f;
        Engine.quit = false;
        Host.Start();
    }

    // Runs the player's commands as typed into examples/Play and returns what the screen printed.
    protected static string Play(params string[] commands)
    {
        StringWriter screen = new StringWriter();
        // Output is captured so a test can assert on what the screen printed.
        Console.SetOut(screen);
        foreach (string command in commands) Host.Run(command);
        return screen.ToString();
    }

    /// <summary>
    /// The 1.5 second wait covers the loading screen.
    /// </summary>
    protected static string StartBattle() => Play("click Menu StartGame", "wait 1.5");

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static List<GameObject> Clones(params string[] names) =>
        Engine.objects.Where(o => o.activeSelf && names.Any(name => o.name == name + "(Clone)")).ToList();
}
