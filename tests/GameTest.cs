using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the game on a new device: a new data folder, no scene, and the game's
/// static fields as they stood before anything ran. The host's scenes come from example/.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    static GameTest()
    {
        foreach (Type type in typeof(UIManager).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters) continue;
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
        }
        Scenes.Register();
    }

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
        Restart();
        Console.SetOut(output);
    }

    /// <summary>The program starts again on the same device: what it saved stays.</summary>
    protected static void Restart()
    {
        Host.Reset();
        foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(data)) Directory.Delete(data, true);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>Boot runs until the menu is up.</summary>
    protected static void Boot()
    {
        Host.LoadScene(Scenes.Boot);
        Host.RunSeconds(2.5f);
    }

    /// <summary>From the menu's Begin into the level, which waits under its growth panel.</summary>
    protected static void Play()
    {
        Boot();
        Click("BeginButton");
        Host.RunSeconds(1f);
    }

    protected static GameObject Find(string path) { return Host.Find(path); }

    protected static void Click(string path)
    {
        Assert.True(Host.Click(Find(path)), "no active button " + path);
        Host.Frame();
    }

    protected static string TextOf(string path) { return Find(path).GetComponent<Text>().text; }

    protected static PlayerAttributesData Attributes { get { return ReadPlayerAttributes.gPlayerAttributes.gPlayerAttributes[0]; } }

    protected string Printed { get { return output.ToString(); } }
}
