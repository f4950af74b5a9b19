using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each test starts a new player (PlayerPrefs in a file of its own, the store and reward videos as
/// the stand-ins answer them) on a fresh engine with the main menu loaded.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt"));
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Store.SetForTest(false);
        RewardVideo.SetForTest(false);
        Scenes.Start();
    }

    protected static GameController Total => GameObject.FindGameObjectWithTag("TotalController").GetComponent<GameController>();
    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;
    protected static PlayGamesPlatform PlayGames => PlayGamesPlatform.Instance;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>What the game printed while the action ran.</summary>
    protected static string Printed(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
