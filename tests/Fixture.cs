using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty engine and an empty PREFS_FILE of its own run.
public static class Fixture
{
    static readonly string prefsFile = Path.Combine(Path.GetTempPath(), "tests-prefs-" + Guid.NewGuid().ToString("N") + ".json");

    public static void Fresh()
    {
        Environment.SetEnvironmentVariable("PREFS_FILE", prefsFile);
        File.Delete(prefsFile);
        Engine.Reset();
    }
}
