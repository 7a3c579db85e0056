using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's runner with a fresh save folder, as a new install would,
/// and keeps what it prints. The engine's and the game's statics live as long as the process, so the
/// ones a test changes are set back to their starting values here.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected Runner runner;

    protected GameTest()
    {
        Time.timeScale = 1;
        MenuHandler.isLevelPanelActive = false;
        MenuHandler.changeGraphicsLevel = 0;
        MenuHandler.Control_bool = true;
        GameHandler.adsFail_counter = 0;
        Advertisement.result = ShowResult.Finished;
        Console.SetOut(output);
        runner = new Runner(Path.Combine(Path.GetTempPath(), "spydrone-" + Guid.NewGuid()));
    }

    protected string Printed { get { return output.ToString(); } }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            runner.Run(line);
        }
    }

    protected void OpenMenu()
    {
        SceneManager.LoadScene("Menu");
        Run("wait 0.02");
    }

    /// <summary>Starts the level from the menu and dismisses its briefing.</summary>
    protected GameHandler Play(int level)
    {
        Run("click MenuHandler.OnLevel " + level, "wait 1.1", "click GameHandler.OnCancel_info");
        return Find<GameHandler>();
    }

    protected static T Find<T>() where T : Component
    {
        foreach (GameObject o in Engine.Objects)
        {
            if (o.GetComponent<T>() != null)
            {
                return o.GetComponent<T>();
            }
        }
        return null;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Application.persistentDataPath, true);
    }
}
