using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with a fresh engine, empty prefs, no parameters, the shipped level list, no
/// alert handlers left by another test, an English locale, and what the game prints caught.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter _console = Console.Out;
    private StringWriter _output = new StringWriter();
    protected readonly string _prefsFile = Path.GetTempFileName();

    protected GameTest()
    {
        Console.SetOut(_output);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        foreach (var type in new[] { typeof(EtceteraAndroidManager), typeof(Prime31.AdMobAndroidManager) })
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                field.SetValue(null, null);
        EtceteraAndroidManager.CancelAlert();
        EngineHost.Reset();
        EngineHost.SceneBuilder = Scenes.Build;
        PlayerPrefs.FilePath = _prefsFile;
        SceneChangeParameters._parameters.Clear();
        typeof(GoogleLevelManager).GetField("_levelSettings", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        File.Delete(_prefsFile);
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string printed = _output.ToString();
        _output.GetStringBuilder().Clear();
        return printed;
    }

    protected static void Prefs(params string[] lines)
    {
        File.WriteAllLines(PlayerPrefs.FilePath, lines);
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
    }

    /// <summary>Loads the scene as the example does and runs its first frame.</summary>
    protected static void Start(string scene)
    {
        EngineHost.LoadScene(scene);
        EngineHost.Frame();
    }

    protected static void Input(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static GameObject Object(string name) { return EngineHost.Find(name); }

    protected static string Text(string name) { return Object(name).GetComponent<SpriteText>().Text; }
}
