using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, with PlayerPrefs in a temporary file and the
/// printed output collected.</summary>
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "bouncyball-" + Guid.NewGuid() + ".json");

    protected EngineTest()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Environment.SetEnvironmentVariable("BOUNCYBALL_PREFS", prefs);
        Host.Output = output;
        Host.Reset();
        UnityEngine.Random.InitState(1);
    }

    public virtual void Dispose()
    {
        Host.Output = Console.Out;
        File.Delete(prefs);
    }
}
