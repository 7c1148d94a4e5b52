// The start: plays the engine's part. It loads the first scene (MainMenu, or the one named as argument),
// runs the frames and passes on a player's input, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The builder is set before LoadScene, which calls it to make the scene's objects and then
        // runs their Awake; the first Frame then runs Start.
        EngineHost.SceneBuilder = Scenes.Build;
        EngineHost.LoadScene(args.Length > 0 ? args[0] : "MainMenu");
        EngineHost.Frame();
        string line;
        // The quit check comes first, so no further line is read once a frame has asked to quit;
        // end of input also ends the loop.
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        // Quitting is reported only when a frame asked for it, not when input simply runs out.
        if (EngineHost.QuitRequested) Console.WriteLine("== quit");
    }

    /// <summary>Runs one typed command; each runs one frame at least.</summary>
    public static void Command(string line)
    {
        // At most two parts: "answer Not now" gives the command "answer" and the argument "Not
        // now", and an empty line falls to the default case.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            // The tap runs as the frame's input step, after Start and before Update.
            case "tap": EngineHost.Frame(() => Tap(argument)); break;
            case "back": EngineHost.PressKey(KeyCode.Escape); break;
            case "answer": EngineHost.Frame(() => EtceteraAndroidManager.AnswerAlert(argument)); break;
            case "cancel": EngineHost.Frame(EtceteraAndroidManager.CancelAlert); break;
            // Invariant culture makes "0.5" read the same on every machine; text that is not a
            // number throws out of Command.
            case "wait": EngineHost.Run(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            case "look": Look(); EngineHost.Frame(); break;
            default: Console.WriteLine("commands: tap NAME, back, answer LABEL, cancel, wait SECONDS, look"); EngineHost.Frame(); break;
        }
    }

    private static void Tap(string name)
    {
        var obj = EngineHost.Find(name);
        // Find also returns hidden objects, so an inactive one counts as having no button to tap.
        var button = obj != null && obj.activeInHierarchy ? obj.GetComponent<UIButton>() : null;
        if (button == null) Console.WriteLine("no button to tap: " + name);
        else button.Tap();
    }

    /// <summary>Prints what the screen shows.</summary>
    private static void Look()
    {
        Console.WriteLine("screen: " + Screen.width + " wide" + (Screen.fullScreen ? ", full screen" : string.Empty)
            + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? ", never sleeps" : ", sleep timeout " + Screen.sleepTimeout)
            + ", " + Application.targetFrameRate + " frames a second");
        // Only active objects are listed.
        foreach (var obj in EngineHost.Objects)
        {
            var sprite = obj.GetComponent<PackedSprite>();
            string shows = string.Concat(obj.GetComponents<SpriteText>().Select(t => " \"" + t.Text + "\" alpha " + t.Color.a.ToString("0.00")));
            if (sprite != null) shows += " sprite " + (sprite.PlayingAnim == string.Empty ? "(blank)" : sprite.PlayingAnim) + " alpha " + sprite.Color.a.ToString("0.00");
            Console.WriteLine("  " + obj.name + " at " + obj.transform.position + shows);
        }
    }
}
