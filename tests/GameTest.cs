using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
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

    protected int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

    /// <summary>The getWelcomeData answer: no menu ad, plus the given key and value pairs.</summary>
    protected static string Welcome(params string[] pairs)
    {
        var data = new Dictionary<string, string> { ["mimg"] = "false" };
        for (int i = 0; i + 1 < pairs.Length; i += 2) data[pairs[i]] = pairs[i + 1];
        return JsonConvert.SerializeObject(new { FinalObj = JsonConvert.SerializeObject(data) });
    }

    /// <summary>A file:// address of a PNG of the given size.</summary>
    protected static string Png(int size)
    {
        string path = Path.Combine(Directory.CreateTempSubdirectory("img").FullName, "i.png");
        File.WriteAllBytes(path, new Texture2D(size, size).EncodeToPNG());
        return "file://" + path;
    }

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
