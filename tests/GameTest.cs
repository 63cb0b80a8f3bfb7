using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with the example's scenes registered, its log captured.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Clear();
        Program.AddScenes();
        Console.SetOut(log);
    }

    /// <summary>
    /// Loads the scene and runs its first frame.
    /// </summary>
    protected static void Play(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
