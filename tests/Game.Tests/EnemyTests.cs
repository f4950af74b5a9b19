/*
 * Runs whole street-level waves through GameTest and checks the enemies in them: damage to
 * PlayerControl.life, death reporting, slot numbering, difficulty scaling and hit rules. Wave
 * loads Alexia's start level as character 0 and replaces its enemy list with a single prefab of
 * the requested kind. It builds that prefab from the first enemy's coin, dust and fall sound,
 * fixes the wave size, then steps frames until the game mode reads 2 or the first enemies are
 * present. Tests read ControladorEnemigo and the AI components, through dynamic where AI classes
 * share field names but no type.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Looked up on every access, since each test loads new scenes with a new Player.
    /// </summary>
    static PlayerControl Control => Player.GetComponent<PlayerControl>();

    /// <summary>Alexia's street level with the given kind as its only enemy, until a wave of count has spawned (or the first of them).</summary>
    static void Wave(int kind, int count, int first = 0)
    {
        Total.SetPlayerSelc(0);
        Total.SelectLevel(Scenes.AlexiaStart);
        ControladorEnemigo orange = Level.Enemigos[0].GetComponent<ControladorEnemigo>();
        // Prefabs yields one prefab per kind; keeping only the chosen element makes every spawn
        // that kind.
        Level.Enemigos = new[] { StreetEnemies.Prefabs(Scenes.PrefabHolder(), orange.Monedas[0], orange.FallDust, orange.FallSound)[kind] };
        // Setting min and max to the same count pins the wave size.
        Level.numMinEnemigos = Level.numMaxEnemigos = count;
        // The loop stops at mode 2, or, when first is above 0, once at least first enemies exist;
        // the 1000-frame cap keeps a stuck level from hanging the test.
        for (int i = 0; i < 1000 && Level.GetMododeJuego() != 2 && (first == 0 || Enemies.Length < first); i++)
        {
            Engine.Step();
        }
    }

    [Theory]
    [InlineData(0, 5f)]
    [InlineData(1, 2f)]
    [InlineData(2, 2f)]
    [InlineData(3, 6f)]
    [InlineData(4, 6f)]
    [InlineData(5, 6f)]
    [InlineData(6, 3f)]
    [InlineData(7, 3f)]
    [InlineData(8, 3f)]
    [InlineData(9, 11f)]
    [InlineData(10, 11f)]
    [InlineData(11, 11f)]
    [InlineData(12, 8f)]
    [InlineData(13, 8f)]
    [InlineData(14, 8f)]
    public void EachKindComesInHitsThePlayerByItsTagAndDiesReported(int kind, float loss)
    {
        Wave(kind, 1);
        GameObject enemy = Enemies.Single();
        Assert.Equal(kind, enemy.GetComponent<ControladorEnemigo>().numeroEnemigo);
        float life = Control.life;
        // Stepping stops as soon as life changes, so the loss measured is the first hit alone.
        for (int i = 0; i < 1000 && Control.life == life; i++)
        {
            Engine.Step();
        }
        Assert.Equal(life - loss, Control.life);

        // Life 9 leaves the enemy one punch from death, as FinishWave does.
        enemy.GetComponent<ControladorEnemigo>().vida = 9;
        Engine.Run(0.5f);
        Punch(enemy);
        Engine.Run(2f);
        Assert.True(enemy == null);
        // The kill must be reported to the level as its one death.
        Assert.Equal(1, Level.ReturnMaximoMuertes());
    }

    [Fact]
    public void SurvivalListsTheFifteenKindsAndDrawsAWaveFromOneBlockOfThree()
    {
        Play(Scenes.Survival, 0);
        Assert.Equal(Enumerable.Range(0, 15), Level.Enemigos.Select(e => e.GetComponent<ControladorEnemigo>().numeroEnemigo));
        Engine.Run(6f);
        // Integer division by 3 maps kinds 0 to 14 onto blocks 0 to 4 (kind 7 gives block 2); a
        // single distinct value means the wave came from one block.
        Assert.Single(Enemies.Select(e => e.GetComponent<ControladorEnemigo>().numeroEnemigo / 3).Distinct());
    }

    [Theory]
    [InlineData(2, typeof(Pandillero_Molotov_IA), 8f)]
    [InlineData(8, typeof(Ninja_Red_IA), 6f)]
    [InlineData(13, typeof(Soldier_Gun_IA), 6f)]
    public void ThrowersHitThePlayerFromAfar(int kind, Type ai, float loss)
    {
        Wave(kind, 1);
        GameObject enemy = Enemies.Single();
        ((dynamic)enemy.GetComponent(ai)).comportamiento = 0;
        float life = Control.life;
        for (int i = 0; i < 300 && Control.life == life; i++)
        {
            Engine.Step();
        }
        Assert.Equal(life - loss, Control.life);
        // The hit lands while the enemy is more than 5 units away in x, so it did not come from
        // contact.
        Assert.True(Mathf.Abs(enemy.transform.position.x - Player.transform.position.x) > 5);
    }

    [Theory]
    [InlineData(2, typeof(Pandillero_Molotov_IA))]
    [InlineData(8, typeof(Ninja_Red_IA))]
    [InlineData(13, typeof(Soldier_Gun_IA))]
    public void AThrowerStandsOnceItHasThrown(int kind, Type ai)
    {
        Wave(kind, 1);
        dynamic thrower = Enemies.Single().GetComponent(ai);
        // Waits for state 1 while walking, then forces state 0 so the AI acts again; once it is
        // back in state 1, one more frame must leave it standing.
        RunUntil(() => thrower.comportamiento == 1 && thrower.walk);
        thrower.comportamiento = 0;
        RunUntil(() => thrower.comportamiento == 1);
        Engine.Step();
        Assert.False(thrower.walk);
    }

    [Theory]
    [InlineData(6, typeof(Ninja_Black_IA))]
    [InlineData(7, typeof(Ninja_White_IA))]
    [InlineData(8, typeof(Ninja_Red_IA))]
    public void ANinjaKnockedDownInItsRushStopsRunning(int kind, Type ai)
    {
        Wave(kind, 1);
        GameObject enemy = Enemies.Single();
        dynamic ninja = enemy.GetComponent(ai);
        ninja.comportamiento = 2;
        RunUntil(() => ninja.run);
        // The enemy is placed 3 units right of the player during the RoundKick, so the kick
        // connects in the middle of the rush.
        enemy.transform.position = Player.transform.position + new Vector3(3, 0, 0);
        Player.GetComponent<Animator>().Play("RoundKick", 0);
        enemy.SendMessage("OnTriggerEnter2D", Blow("Kick"));
        Engine.Step();
        Assert.True(enemy.GetComponent<ControladorEnemigo>().fall);
        Assert.False(enemy.GetComponent<Animator>().GetBool("Run"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void AFlankingZombieDeathMovesTheNextOneIntoThePair(int slot)
    {
        Wave(3, 3);
        ControladorEnemigo[] row = Enemies.Select(e => e.GetComponent<ControladorEnemigo>()).OrderBy(c => c.NumeroEnEscenario).ToArray();
        row[slot].vida = 0;
        Engine.Run(2f);
        // The survivor of the pair takes slot 0 and the third zombie slot 1, whichever of the pair
        // died.
        Assert.Equal(new[] { 0, 1 }, new[] { row[1 - slot].NumeroEnEscenario, row[2].NumeroEnEscenario });
        EnemigosIA next = row[2].GetComponent<EnemigosIA>();
        Assert.Equal(0, next.comportamiento);
        // The newcomer takes the other flank: with the survivor's direccion 1 it gets 3 - 1 = 2.
        Assert.Equal(3 - row[1 - slot].GetComponent<EnemigosIA>().direccion, next.direccion);
    }

    [Fact]
    public void WithTwoAliveASlotZeroDeathLeavesNoDeadEnemyForTheNextSpawn()
    {
        Wave(3, 3, 2);
        ControladorEnemigo[] row = Enemies.Select(e => e.GetComponent<ControladorEnemigo>()).OrderBy(c => c.NumeroEnEscenario).ToArray();
        // The death is reported to the level and the object destroyed directly, without going
        // through vida.
        Level.MuerteEnemigo(3, 0, 0);
        UnityEngine.Object.Destroy(row[0].gameObject);
        Engine.Run(2f);
        // Single with c != row[1] picks out the one new enemy, and fails if more than one appears.
        ControladorEnemigo third = Enemies.Select(e => e.GetComponent<ControladorEnemigo>()).Single(c => c != row[1]);
        Assert.Equal(new[] { 0, 1 }, new[] { row[1].NumeroEnEscenario, third.NumeroEnEscenario });
    }

    [Theory]
    [InlineData(0, 50f)]
    [InlineData(2, 200f)]
    public void DifficultyHalvesOrDoublesEnemyLife(int difficulty, float life)
    {
        Total.Dificultad = difficulty;
        Wave(0, 1);
        Engine.Step();
        // Against the 100 an unhit enemy has in the test below, difficulty 0 halves life to 50 and
        // 2 doubles it to 200.
        Assert.Equal(life, Enemies.Single().GetComponent<ControladorEnemigo>().vida);
    }

    [Theory]
    [InlineData(0.2f, 91f)]
    [InlineData(0.3f, 100f)]
    public void AGroundedEnemyIsHitOnlyNearThePlayersGround(float depth, float life)
    {
        Wave(0, 1);
        Engine.Step();
        GameObject enemy = Enemies.Single();
        enemy.transform.position = Player.transform.position + new Vector3(1.5f, depth, 0);
        enemy.SendMessage("OnTriggerEnter2D", Blow("Punch"));
        Engine.Step();
        // A punch costs 9 life (100 to 91) at 0.2 units of depth off the player's line, and
        // nothing at 0.3.
        Assert.Equal(life, enemy.GetComponent<ControladorEnemigo>().vida);
    }

    [Fact]
    public void AnAirborneHitFreezesTheEnemyAndThePlayerForAMoment()
    {
        Wave(0, 1);
        Engine.Step();
        GameObject enemy = Enemies.Single();
        enemy.transform.position = Player.transform.position + new Vector3(1.5f, 0, 0);
        Animator player = Player.GetComponent<Animator>();
        player.Play("Uper", 0);
        enemy.SendMessage("OnTriggerEnter2D", Blow("Punch"));
        Engine.Run(0.1f);
        player.Play("standing", 0);
        enemy.SendMessage("OnTriggerEnter2D", Blow("Punch"));
        Engine.Step();
        // The second punch, landing on an enemy already in the air, freezes the player at once.
        Assert.True(Control.StopMovement);
        Vector3 at = enemy.transform.position;
        Engine.Run(0.15f);
        Assert.Equal(at, enemy.transform.position);
        // The enemy is still held after 0.15 s and free again after 0.25 s, so the freeze ends
        // between the two.
        Engine.Run(0.1f);
        Assert.False(Control.StopMovement);
        Assert.NotEqual(at, enemy.transform.position);
    }
}
