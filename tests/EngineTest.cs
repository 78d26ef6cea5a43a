using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, as Unity's is: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh process would, with its own saved data, and ends checking that no
// script exception was logged (a test that expects some sets ExpectedExceptions).
public abstract class EngineTest : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected int ExpectedExceptions;

    protected EngineTest()
    {
        EngineDriver.Reset();
        Application.persistentDataPath = dataPath;
        NotificationManager.Pending.Clear();
    }

    public void Dispose()
    {
        int logged = EngineDriver.ExceptionCount;
        EngineDriver.Reset();
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
        Assert.Equal(ExpectedExceptions, logged);
    }
}
