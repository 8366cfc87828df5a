using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene and empty saved settings, as a fresh install.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A script on its own object, its unassigned references filled.</summary>
    protected static T Add<T>() where T : Component => Engine.Fill(new GameObject(typeof(T).Name).AddComponent<T>());

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step();
    }
}
