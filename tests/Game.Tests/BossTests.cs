/*
 * Drives the boss levels through the game's own flow and checks each fight by the boss's state
 * number, the life bar and the score. Each test opens a level, advances the engine by seconds,
 * single steps or RunUntil, and lands punches, with bosses' lives set low so a few hits settle a
 * fight. Most fights end in ReportedOnceThenLoads, which times the score report and the load of
 * the next scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>
    /// This is read anew on each call, so it follows the current scene. By the asserts below it is
    /// a percentage: 50 after one hit on a boss of 20 life, and 100 while Coatl is closed to hits.
    /// </summary>
    static float Bar => GameObject.Find("BossLifeBar").GetComponent<BossEnergy>().health;
    /// <summary>
    /// These are the boss's direct children that carry a RougeControl, in child order. Index 0 and
    /// 1 therefore name the same two twins across calls while the hierarchy is unchanged.
    /// </summary>
    static RougeControl[] Twins => Level.Boss.transform.Cast<Transform>().Select(t => t.GetComponent<RougeControl>()).Where(r => r != null).ToArray();

    /// <summary>Opens the boss level as the level select does, and returns its boss before it starts.</summary>
    static GameObject Load(int scene, int character)
    {
        Total.SetPlayerSelc(character);
        Total.SelectLevel(scene);
        return Level.Boss;
    }

    /// <summary>A boss of 20 life: a landed hit takes half its bar and, below three quarters, knocks him down; once he is up and open to hits, the next takes it to 0 and ends it.</summary>
    static void TwoHitsEndIt(GameObject boss, System.Func<int> state, System.Action open, int id, int next)
    {
        Punch(boss);
        Assert.Equal(50f, Bar);
        // The knock-down is accepted as state 6 or 7; the wait for state 0 then ensures the second
        // hit lands on a boss who is up.
        Assert.Contains(state(), new[] { 6, 7 });
        RunUntil(() => state() == 0);
        // This does nothing for Mark. For Coatl it is ClearWave, since his second hit counts only
        // once a wave is gone.
        open();
        Punch(boss);
        ReportedOnceThenLoads(id, next);
    }

    /// <summary>Lets Coatl's wave of enemies come in and ends it, which opens him to hits.</summary>
    static void ClearWave()
    {
        // Four seconds let the wave arrive before FinishWave ends it. Three seconds later, game
        // mode 0 is what the Coatl test takes as open to hits.
        Engine.Run(4f);
        FinishWave();
        Engine.Run(3f);
        Assert.Equal(0, Level.GetMododeJuego());
    }

    /// <summary>The boss has fallen: the score is reported once under the level's id, then the next scene loads.</summary>
    static void ReportedOnceThenLoads(int id, int next)
    {
        Engine.Run(1f);
        int score = Level.ReturnScore();
        Assert.True(score > 0);
        Assert.Equal(score, Total.GetHighScoreofLevel(id));
        // The score is the same five seconds on, so it was added once. The scene load is checked
        // three seconds after that, nine in all from the fall.
        Engine.Run(5f);
        Assert.Equal(score, Level.ReturnScore());
        Engine.Run(3f);
        Assert.Equal(next, ActiveScene);
    }

    [Fact]
    public void SpikeFallsAtHalfLifeAndHisDeathEndsTheLevel()
    {
        Play(Scenes.CharlieStart + 2, 1);
        Engine.Run(1f);
        SpikeControl spike = Level.Boss.GetComponent<SpikeControl>();
        Punch(spike.gameObject);
        Assert.Equal(96f, Bar);

        // Dropping the life straight to 2 puts Spike past half life. One step must bring state 6,
        // and 4.5 seconds later he is back at 0 for the last punch.
        spike.SpikeLife = 2;
        Engine.Step();
        Assert.Equal(6, spike.estadoSpike);
        Engine.Run(4.5f);
        Assert.Equal(0, spike.estadoSpike);
        Punch(spike.gameObject);
        ReportedOnceThenLoads(3, Scenes.CharlieStart + 3);
    }

    [Fact]
    public void MarksBarDropsTenAHitAndHisDeathEndsTheLevel()
    {
        GameObject mark = Load(Scenes.CharlieStart + 3, 1);
        // This is set before the first frame, so the fight starts at the 20 life that TwoHitsEndIt
        // counts on.
        mark.GetComponent<MarkControl>().OriginalLife = 20;
        Engine.Run(1f);
        TwoHitsEndIt(mark, () => mark.GetComponent<MarkControl>().estadoMark, () => { }, 4, Scenes.CharlieStart + 4);
    }

    [Fact]
    public void CoatlIsHurtOnlyOnceHisWaveIsGoneAndHisDeathEndsTheLevel()
    {
        GameObject coatl = Load(Scenes.AlexiaStart + 4, 0);
        coatl.GetComponent<CoatlControl>().OriginalLife = 20;
        Engine.Run(1f);
        // While Coatl's wave is in play, a punch leaves the bar full and the game mode is not 0.
        Punch(coatl);
        Assert.Equal(100f, Bar);
        Assert.NotEqual(0, Level.GetMododeJuego());

        ClearWave();
        TwoHitsEndIt(coatl, () => coatl.GetComponent<CoatlControl>().estadoCoatl, ClearWave, 5, Scenes.AlexiaStart + 5);
    }

    [Fact]
    public void TheTwinsAttackInTurnAndOneGoesWhileTheOtherIsStuck()
    {
        Play(Scenes.CharlieStart + 5, 1);
        Engine.Run(2.1f);
        Assert.True(Twins[0].estadoRouge > 0 && Twins[1].estadoRouge == 0);
        RunUntil(() => Twins[1].estadoRouge > 0);
        // Once the second twin attacks, the first must be idle (0) or stuck (3), so the two never
        // attack together.
        Assert.Contains(Twins[0].estadoRouge, new[] { 0, 3 });

        RunUntil(() => Twins.Any(t => t.estadoRouge == 3));
        RougeControl stuck = Twins.First(t => t.estadoRouge == 3), other = Twins.First(t => t != stuck);
        Engine.Run(2.1f);
        Assert.Equal(3, stuck.estadoRouge);
        Assert.NotEqual(0, other.estadoRouge);
    }

    [Fact]
    public void WhenBothTwinsAreDownTheScoreIsReportedAndTheLastLevelLoads()
    {
        Play(Scenes.AlexiaStart + 5, 0);
        Engine.Run(0.5f);
        RougeControl[] twins = Twins;
        // With lives 5 and 2, one punch leaves the first at 2, taking 3. The next punch downs it,
        // yet with its twin still up, id 17 has no score.
        twins[0].RougeLife = 5;
        twins[1].RougeLife = 2;
        Punch(twins[0].gameObject);
        Assert.Equal(2, twins[0].ReturnLife());
        Punch(twins[0].gameObject);
        Engine.Step();
        Assert.Equal(0, Total.GetHighScoreofLevel(17));
        Punch(twins[1].gameObject);
        ReportedOnceThenLoads(17, Scenes.AlexiaStart + 6);
    }

    [Fact]
    public void APunchOnTetsuCountsOnlyAtThePlayersDepth()
    {
        Play(Scenes.AlexiaStart, 0);
        GameObject tetsu = Scenes.Make("Tetsu", null, "BossTetsu");
        tetsu.AddComponent<Animator>();
        tetsu.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
        tetsu.AddComponent<TetsuControl>();
        foreach (float depth in new[] { 0.4f, 0f })
        {
            // The first round puts Tetsu 0.4 below the player's depth and the second level with
            // it. A score of 1 shows that only the second punch counted.
            tetsu.transform.position = Player.transform.position + new Vector3(1.2f, -depth, 0);
            Engine.Step();
            Tap("Punch");
            Engine.Run(0.4f);
        }
        Assert.Equal(1, Level.ReturnScore());
    }
}
