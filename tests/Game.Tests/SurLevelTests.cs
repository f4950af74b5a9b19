/*
 * Checks the Sur level, played at AlexiaStart + 6 as Alexia: its own player control, waves, combo
 * scoring and exact-count achievements, wave ends, death, pause and the final score. FirstWave
 * plays the level and steps until mode 2, capped at 1000 steps, so tests begin with a wave
 * spawned. Sur and Control are fetched from the current level and player on each use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurLevelTests : GameTest
{
    static ControlNivelSur Sur => LevelObject.GetComponent<ControlNivelSur>();
    static PlayerControl Control => Player.GetComponent<PlayerControl>();

    /// <summary>Alexia's Sur level, until its first wave has spawned.</summary>
    static void FirstWave()
    {
        Play(Scenes.AlexiaStart + 6, 0);
        for (int i = 0; i < 1000 && Sur.GetMododeJuego() != 2; i++)
        {
            Engine.Step();
        }
    }

    [Fact]
    public void TheSurLevelStartsWithItsOwnPlayerAndAWaveFromOneBlockOfThree()
    {
        FirstWave();
        Assert.IsType<PlayerControlSur>(Control);
        Assert.True(Control.enabled);
        Assert.Equal(LevelObject.transform, Player.transform.parent);
        Assert.True(Shown("PunchButton"));
        Assert.InRange(Enemies.Length, 2, 3);
        // Each enemy's numeroEnemigo divided by 3 gives one shared value, so the wave comes from a
        // single block of three.
        Assert.Single(Enemies.Select(e => e.GetComponent<ControladorEnemigo>().numeroEnemigo / 3).Distinct());
    }

    [Fact]
    public void LandedHitsCountTheSurComboAndScoreAndItsExactCountAchievements()
    {
        Total.IniciarSesion();
        FirstWave();
        GameObject enemy = Enemies[0];
        // Life 1000 keeps the enemy alive through five punches: 5 HITS, a score of 1 + 2 + 3 + 4 +
        // 5 = 15, and only ACHIEVEMENT_ID_5, since IniciarSesion logged in first.
        enemy.GetComponent<ControladorEnemigo>().vida = 1000;
        for (int i = 0; i < 5; i++)
        {
            Punch(enemy);
        }
        Assert.Equal("5", Sur.NumberC.text);
        Assert.Equal("HITS", Sur.Hit.text);
        Assert.Equal(15, Sur.ReturnScore());
        Assert.Equal("15", GameObject.Find("Score").GetComponent<Text>().text);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_5" }, PlayGames.achievements.Keys);

        // A blow sets the label back to HIT, and after half a second the next punch counts from 1.
        Player.SendMessage("OnTriggerEnter2D", Blow("EnemyPunch"));
        Assert.Equal("HIT", Sur.Hit.text);
        Engine.Run(0.5f);
        Punch(enemy);
        Assert.Equal("1", Sur.NumberC.text);
    }

    [Fact]
    public void EnemyDeathsReportedToTheSurLevelEndTheWaveAndTheNextStartsAtOnce()
    {
        FirstWave();
        int wave = Enemies.Length;
        FinishWave();
        // Steps until each death of the wave is counted; the mode is then 1 and a new wave has
        // spawned within two seconds.
        for (int i = 0; i < 200 && Sur.ReturnMaximoMuertes() < wave; i++)
        {
            Engine.Step();
        }
        Assert.Equal(wave, Sur.ReturnMaximoMuertes());
        Assert.Equal(1, Sur.GetMododeJuego());
        Engine.Run(2f);
        Assert.NotEmpty(Enemies);
    }

    [Fact]
    public void ADeathCostsALife()
    {
        Play(Scenes.AlexiaStart + 6, 0);
        Engine.Run(0.5f);
        Control.life = 0;
        Engine.Run(1f);
        Assert.Equal(2, Total.GetLife());
    }

    [Fact]
    public void PauseStopsTimeAndReturnsToTheMenu()
    {
        Play(Scenes.AlexiaStart + 6, 0);
        Engine.Step();
        Scenes.Press("PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausaMenu") && !Shown("PunchButton"));
        Scenes.Press("PauseToMenu");
        Assert.Equal(Scenes.Menu, ActiveScene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextLevelReportsTheScoreWithItsTimeBonusAndMovesOn()
    {
        Play(Scenes.AlexiaStart + 6, 0);
        Engine.Run(4f);
        // After four seconds of play the saved best for level 2 is 100000 / 4 = 25000, and
        // nextLevel loads the menu scene.
        Sur.GetFinalScore();
        Assert.Equal(100000 / 4, Total.GetHighScoreofLevel(2));
        Sur.nextLevel();
        Assert.Equal(Scenes.Menu, ActiveScene);
    }
}
