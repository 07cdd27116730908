using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of the tests that use the engine stand-in's shared state (frame loop, PlayerPrefs): each
/// starts from an empty world and an empty PlayerPrefs file of its own. Such tests go in the
/// "Engine" collection so that they do not run at the same time.
/// </summary>
public abstract class EngineTest : IDisposable
{
    private readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected EngineTest()
    {
        EngineLoop.Reset();
        PlayerPrefs.FilePath = prefsFile;
    }

    public void Dispose()
    {
        File.Delete(prefsFile);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Step();
        }
    }
}
