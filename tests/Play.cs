// Drives the game through the host, as a player at the command line would, and collects what it
// prints. Each test starts from a fresh boot with its own PlayerPrefs file.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly StringWriter _out = new StringWriter();
    readonly TextWriter _console = Console.Out;
    readonly CultureInfo _culture = CultureInfo.CurrentUICulture;
    protected readonly string prefsFile = Path.GetTempFileName();

    protected Play()
    {
        Console.SetOut(_out);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        PlayerPrefs.FilePath = prefsFile;
        Screen.SetResolution(1280, 720, false);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        CultureInfo.CurrentUICulture = _culture;
        File.Delete(prefsFile);
    }

    // What the game has printed so far.
    protected string Output => _out.ToString();

    // Runs the commands; returns what they printed.
    protected string Run(params string[] commands)
    {
        int start = _out.GetStringBuilder().Length;
        foreach (string c in commands) Host.Execute(c);
        return _out.ToString().Substring(start);
    }

    // Boots and waits for the main menu.
    protected void ToMainMenu()
    {
        Host.Boot();
        Run("wait 3.2");
        Assert.Equal(GameData.SCENE_MAIN_EN, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    protected static GameObject Obj(string path) => Host.Find(path);
}
