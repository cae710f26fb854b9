using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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

    /// <summary>A field of the level's controller.</summary>
    public object Field(string name)
    {
        MonoBehaviour controller = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().First(c => c.GetType().Name.StartsWith("GameControllerLevel"));
        return controller.GetType().GetField(name).GetValue(controller);
    }

    /// <summary>The texts of the four item slots of the level being played.</summary>
    public string[] Slots()
    {
        return Enumerable.Range(1, 4).Select(i => GameObject.Find("item" + i + "text")?.GetComponent<Text>().text ?? string.Empty).ToArray();
    }

    /// <summary>Taps the hidden object that the first filled slot lists; false when none is listed.</summary>
    public bool TapListedObject()
    {
        string listed = Slots().FirstOrDefault(s => s.Length > 0);
        if (listed == null)
        {
            return false;
        }
        Type("tap " + UnityEngine.Object.FindObjectsOfType<HiddenObject>().First(h => h.translatedWord == listed).name);
        return true;
    }

    /// <summary>Finds listed objects until the game ends and its score shows.</summary>
    public string PlayToTheEnd()
    {
        for (int i = 0; i < 60 && GameObject.Find("highScoreMenu") == null; i++)
        {
            if (!TapListedObject())
            {
                Type("wait 0.5");
            }
        }
        return Type("wait 2", "show");
    }

    /// <summary>How many seconds the level's clock moves while the commands run.</summary>
    public int ClockMoves(params string[] commands)
    {
        Func<int> clock = () => (int)TimeSpan.ParseExact(((Text)Field("timeText")).text, "mm\\:ss", null).TotalSeconds;
        int before = clock();
        Type(commands);
        return Math.Abs(clock() - before);
    }

    /// <summary>With no coins a hint opens the coins dialog; either answer, given at once, shows the board and leaves one clock running.</summary>
    public void AnswerTheCoinsDialogAtOnce(string controller)
    {
        foreach (string answer in new[] { "VideoForCoinsYes", "VideoForCoinsNo" })
        {
            GeneralSettings.coins = 0;
            Type("click " + controller + ".Hint", "click " + controller + "." + answer);
            Assert.Equal(4, ClockMoves("wait 4"));
            Assert.Contains("board: ", Type("show"));
        }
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
