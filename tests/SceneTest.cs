using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, AudioListener, the console), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from cleared PlayerPrefs on the example's scene, run through Start, with what
/// the stand-in services print captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly TextWriter errors = Console.Error;
    protected readonly StringWriter output = new StringWriter();
    protected readonly Scene scene;

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        AudioListener.pause = false;
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        scene = Started();
    }

    /// <summary>
    /// A new scene as at a restart: what PlayerPrefs holds stays.
    /// </summary>
    protected static Scene Started()
    {
        Scene started = new Scene();
        started.Start();
        return started;
    }

    protected int Printed(string line)
    {
        return output.ToString().Split(Environment.NewLine).Count(printed => printed == line);
    }

    protected static string Parent(GameObject gameObject)
    {
        return gameObject.transform.parent.gameObject.name;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Console.SetError(errors);
    }
}
