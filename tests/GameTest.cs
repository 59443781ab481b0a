using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset engine and reads the game's log.</summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Engine.Reset();
        Prime31.GoogleIAB.paid = false;
        Environment.SetEnvironmentVariable("PLAYFAB_STANDIN_DIR", null);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Engine.Reset();
        Console.SetOut(console);
    }

    protected string Log { get { return log.ToString(); } }

    /// <summary>Registers the scenes (the first is the boot scene), loads one and runs its first frame.</summary>
    protected static void Load(string name, params (string name, Action build)[] scenes)
    {
        foreach (var scene in scenes) SceneManager.AddScene(scene.name, scene.build);
        SceneManager.LoadScene(name);
        Engine.Step();
    }

    /// <summary>Makes a PlayFab server folder answering each cloud script with its JSON.</summary>
    protected static string Server(params (string function, string json)[] scripts)
    {
        string dir = Directory.CreateTempSubdirectory("playfab").FullName;
        foreach (var script in scripts) File.WriteAllText(Path.Combine(dir, script.function + ".json"), script.json);
        Environment.SetEnvironmentVariable("PLAYFAB_STANDIN_DIR", dir);
        return dir;
    }

    protected static void Boot()
    {
        Load("Boot", ("Boot", Scenes.Boot), ("Menu", Scenes.Menu), ("InGame", () => { }), ("Game", () => { }));
    }
}
