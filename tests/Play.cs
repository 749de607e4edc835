using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's is: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes afresh and plays them through its typed commands.</summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "archery-tests-prefs.txt");
        File.Delete(PlayerPrefs.path);
        Console.SetOut(output);
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Starts the app at a scene and returns what it printed.</summary>
    protected string Start(string scene)
    {
        int from = output.GetStringBuilder().Length;
        Engine.Start(scene);
        return output.ToString().Substring(from);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (var command in commands)
        {
            Program.Command(command);
        }
        return output.ToString().Substring(from);
    }

    protected string Tap(Vector3 point)
    {
        return Run(string.Format(CultureInfo.InvariantCulture, "tap {0:R} {1:R}", point.x, point.y));
    }

    /// <summary>Shoots at the empty sky, away from the birds and the target, and lets each arrow land.</summary>
    protected string Miss(int arrows)
    {
        string said = "";
        for (int i = 0; i < arrows; i++)
        {
            said += Tap(new Vector3(-3, 3)) + Run("wait 0.3");
        }
        return said;
    }

    /// <summary>From a fresh start, through the main menu and the mode chooser, to a round of a mode that waits for its first tap.</summary>
    protected void StartGame(string modeButton)
    {
        Start("Main");
        Run("click btPlay", "wait 1", "click " + modeButton);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static bool Active(string name)
    {
        return Find(name) != null;
    }
}
