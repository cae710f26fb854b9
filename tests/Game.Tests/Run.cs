using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game as a new process would start it: saved data in a folder of the test's own,
/// the engine and the scripts' static state fresh, then the player's start.
/// </summary>
public sealed class Run : IDisposable
{
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    public Run()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Restart();
    }

    /// <summary>Ends this run and starts the next one on the same saved data.</summary>
    public void Restart()
    {
        Engine.Reset();
        GeneralSettings.Load();
        Variables.Load();
        LanguageManager.Load();
        Console.SetOut(output);
        Player.Boot();
    }

    public string Output { get { return output.ToString(); } }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public string Type(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
        {
            Player.Run(command);
        }
        return output.ToString().Substring(from);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(DataDir))
        {
            Directory.Delete(DataDir, true);
        }
    }
}
