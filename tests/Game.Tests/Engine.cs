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

    /// <summary>A new game whose player has walked out of Willow's house and heard her out, free in town.</summary>
    public static GameScript InTown(string name)
    {
        GameScript game = NewGame(name);
        Program.Run(new System.IO.StringReader("key S 60\nwait 200\n"));
        for (int i = 0; i < 40 && GameScript.talking; i++) Program.Run(new System.IO.StringReader("button Submit\nwait 40\n"));
        return game;
    }

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}
