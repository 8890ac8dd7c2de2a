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

    public static T Add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }
}
