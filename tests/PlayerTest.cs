using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Unity's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player's own scenes: loads a scene, enters button names and keys as the player
/// does, runs frames and reads the objects. Each test gets a fresh data folder on Android.</summary>
public abstract class PlayerTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string storage = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected PlayerTest()
    {
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        Console.SetOut(output);
        Runtime.build = Program.Build;
        Runtime.quit = false;
    }

    protected string data => Path.Combine(storage, "Android", "data", "dressup", "files");
    protected string draw => Path.Combine(storage, "DCIM", "draw");

    protected static void Load(string scene)
    {
        Runtime.Load(scene);
        Runtime.Run();
    }

    protected static void Enter(params string[] lines)
    {
        foreach (string line in lines)
        {
            Assert.True(Program.Enter(line), "no active button " + line);
        }
    }

    /// <summary>Only objects that are active with all their parents are found.</summary>
    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Shows(GameObject part) => part.GetComponent<SpriteRenderer>().sprite?.path;

    protected static string Background => Find("beijing").GetComponent<Image>().sprite.path;

    /// <summary>Clicks shuiji: the effect is there a frame later and gone 3 s of game time after, and each
    /// pair of parts shows a sprite of the same name.</summary>
    protected static void Randomise(params GameObject[] pairs)
    {
        Find("shuiji").GetComponent<Button>().onClick.Invoke();
        Runtime.Frame();
        Assert.NotNull(Find("texiao(Clone)"));
        float spawned = Runtime.time;
        Runtime.Run();
        Assert.Null(Find("texiao(Clone)"));
        Assert.InRange(Runtime.time - spawned, 2.99f, 3.05f);
        for (int i = 0; i < pairs.Length; i += 2)
        {
            Sprite first = pairs[i].GetComponent<SpriteRenderer>().sprite;
            Sprite second = pairs[i + 1].GetComponent<SpriteRenderer>().sprite;
            Assert.NotNull(first);
            Assert.NotNull(second);
            Assert.Equal(first.name, second.name);
        }
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(storage))
        {
            Directory.Delete(storage, true);
        }
    }
}
