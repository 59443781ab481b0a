// The host's part: registers the boot scene and the Menu, loads the boot scene and runs frames
// for the seconds given on the command line (default 20), printing the game's log.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        SceneManager.AddScene("Boot", Scenes.Boot);
        SceneManager.AddScene("Menu", Scenes.Menu);
        SceneManager.LoadScene("Boot");
        Engine.Run(args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 20f);
        Console.WriteLine("Scene after " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + " s: " + SceneManager.GetActiveScene().name);
    }
}
