using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a test's objects the way the engine stand-in runs a scene.</summary>
public static class Engine
{
    /// <summary>A fresh stand-in with one scene built by <paramref name="build"/>; Awake runs after the build, as on a scene load.</summary>
    public static void Scene(Action build)
    {
        StandIn.Reset();
        Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        StandIn.RegisterScene("Test", build);
        StandIn.LoadSceneNow("Test");
    }

    /// <summary>The program as the host starts it, with its save folder in a fresh temporary place.</summary>
    public static void StartProgram()
    {
        StandIn.Reset();
        // A fresh process starts on slot 0; a test that continued another slot must not carry it over.
        MenuScript.curSave = 0;
        Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Program.Start();
        StandIn.Frame();
    }

    /// <summary>Starts the program again on the same save folder, as a second run of the host would.</summary>
    public static void RestartProgram()
    {
        string saves = Application.persistentDataPath;
        StandIn.Reset();
        Application.persistentDataPath = saves;
        Program.Start();
        StandIn.Frame();
    }

    /// <summary>A new game from the menu, played through the intro until the player is free to move.</summary>
    public static GameScript NewGame(string name)
    {
        StartProgram();
        Program.Click("SelectSave", "0");
        Program.Click("NewGame", name);
        StandIn.Frames(900);
        return Camera.main.GetComponent<GameScript>();
    }

    public static void Play(string input)
    {
        Program.Run(new System.IO.StringReader(input));
    }

    /// <summary>A new game whose intro is played out: the player walks out of Willow's house and hears her to the end.</summary>
    public static GameScript FreeInTown(string name)
    {
        GameScript game = NewGame(name);
        Play("key S 60\nwait 200\n");
        for (int i = 0; i < 40 && (GameScript.talking || GameScript.interacting); i++) Play("button Submit\nwait 40\n");
        Assert.True(StandIn.Exceptions.Count == 0, string.Join("\n", StandIn.Exceptions));
        Assert.False(GameScript.talking || GameScript.interacting);
        return game;
    }

    public static void Walk(string key, int cells)
    {
        // A step of 0.1 takes about five frames at walking speed.
        Play("key " + key + " " + (cells * 5) + "\nwait 10\n");
    }

    public static void AssertAt(float x, float y)
    {
        Assert.Equal(x, PlayerController.pos.x, 3);
        Assert.Equal(y, PlayerController.pos.y, 3);
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}
