using System;
using System.IO;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each test starts a new player (PlayerPrefs in a file of its own, the store and reward videos as
/// the stand-ins answer them, no interstitial requested) on a fresh engine with the main menu loaded.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt"));
    }

    protected GameTest()
    {
        UnityEngine.Random.InitState(7);
        PlayerPrefs.DeleteAll();
        Store.SetForTest(false);
        RewardVideo.SetForTest(false);
        typeof(FU_Ads).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Scenes.Start();
    }

    /// <summary>A script that failed, or a message nobody took, fails the test.</summary>
    public void Dispose() => Xunit.Assert.Empty(Engine.errors);

    protected static GameController Total => GameObject.FindGameObjectWithTag("TotalController").GetComponent<GameController>();
    protected static int ActiveScene => SceneManager.GetActiveScene().buildIndex;
    protected static PlayGamesPlatform PlayGames => PlayGamesPlatform.Instance;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    protected static GameObject LevelObject => GameObject.FindGameObjectWithTag("LevelController");
    protected static ControlNivel Level => LevelObject.GetComponent<ControlNivel>();
    protected static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemy");

    /// <summary>Starts the scene from the menu as the character, as the level select does, and runs its first frame.</summary>
    protected static void Play(int scene, int character)
    {
        Total.SetPlayerSelc(character);
        Total.SelectLevel(scene);
        Engine.Step();
    }

    protected static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 2000 && !done(); i++)
        {
            Engine.Step();
        }
    }

    /// <summary>Leaves every enemy of the wave one hit from death and lands that hit.</summary>
    protected static void FinishWave()
    {
        foreach (GameObject enemy in Enemies)
        {
            enemy.GetComponent<ControladorEnemigo>().vida = 9;
            Punch(enemy);
        }
    }

    /// <summary>A collider with the tag, for a hit sent by hand; off, so the host's physics leaves it alone.</summary>
    protected static Collider2D Blow(string tag)
    {
        BoxCollider2D blow = new GameObject(tag) { tag = tag }.AddComponent<BoxCollider2D>();
        blow.enabled = false;
        return blow;
    }

    /// <summary>Holds a button for one frame, as a key press.</summary>
    protected static void Tap(string button)
    {
        Input.SetButton(button, true);
        Engine.Step();
        Input.SetButton(button, false);
    }

    /// <summary>Puts the player beside the enemy, facing it, punches, and lets the punch play.</summary>
    protected static void Punch(GameObject enemy)
    {
        Vector3 at = enemy.transform.position;
        Player.transform.position = new Vector3(at.x - 1.2f * System.Math.Sign(Player.transform.localScale.x), at.y, 0);
        Engine.Step();
        Tap("Punch");
        Engine.Run(0.4f);
    }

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
