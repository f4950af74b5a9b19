/*
 * Plays the street levels with a chosen character: start state, the intro handover, walking and
 * camera limits, ground tiles and section gates, waves, coins and items, combos, launches and
 * supers, damage, deaths and the death menu, pause, the level end, survival mode and touch
 * joystick input. Tests play a scene, run the engine for fixed times and read the level, player
 * and camera objects afterwards, so these timings decide which stage of a wave or animation is
 * checked. PlaySections moves through whole sections by walking into each wave, clearing it and
 * walking on, and two sections reach both the level end and the item container.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StreetLevelTests : GameTest
{
    static PlayerControl Control => Player.GetComponent<PlayerControl>();

    /// <summary>Walks into each section's wave, ends it and walks on.</summary>
    static void PlaySections(int sections)
    {
        for (int section = 0; section < sections; section++)
        {
            Input.SetAxis("Horizontal", 1);
            // Walking right goes on until mode 2, a wave in progress, or 1000 steps; once the wave
            // is cleared and three seconds pass, walking resumes until the mode leaves 2, bounded
            // by 200 steps.
            for (int i = 0; i < 1000 && Level.GetMododeJuego() != 2; i++)
            {
                Engine.Step();
            }
            Input.SetAxis("Horizontal", 0);
            FinishWave();
            Engine.Run(3f);
            Input.SetAxis("Horizontal", 1);
            for (int i = 0; i < 200 && Level.GetMododeJuego() == 2; i++)
            {
                Engine.Step();
            }
            Input.SetAxis("Horizontal", 0);
        }
    }

    [Fact]
    public void LevelStartsWithTheSelectedCharacterAtTheOriginAndItsBestScore()
    {
        // Level 0's best is saved before play so the label shows 1234; Alexia starts parented to
        // the level object at (2, -2, 0) with the camera on x = 2.
        Total.GetFinalLevelScore(0, 1234);
        Play(Scenes.AlexiaStart, 0);
        Engine.Step();
        Assert.Equal("1234", GameObject.Find("BestScore").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("Alexia(Clone)", Player.name);
        Assert.Equal(LevelObject.transform, Player.transform.parent);
        Assert.Equal(new Vector3(2, -2, 0), Player.transform.position);
        Assert.True(Control.enabled);
        Assert.True(Shown("PunchButton"));
        Assert.True(GameObject.Find("Joystick(Clone)").GetComponent<GUITexture>().enabled);
        Assert.Equal(2f, GameObject.FindGameObjectWithTag("MainCamera").transform.position.x, 3);
    }

    [Fact]
    public void IntroLevelHandsTheControlsOverAtIniciarJuego()
    {
        // In Charlie's intro level the controls start disabled with the Taunt1 animation, and 1.6
        // seconds later they are enabled.
        Play(Scenes.CharlieStart, 1);
        Engine.Step();
        Assert.False(Control.enabled);
        Assert.False(Shown("PunchButton"));
        Assert.Equal("Taunt1", Player.GetComponent<Animator>().CurrentState(0));

        Engine.Run(1.6f);
        Assert.True(Control.enabled);
        Assert.True(Shown("PunchButton"));
        Assert.True(GameObject.Find("Joystick(Clone)").GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void WalkingMovesThePlayerAndTheCameraWithinTheirLimits()
    {
        Play(Scenes.AlexiaStart, 0);
        Input.SetAxis("Horizontal", 1);
        // One second of full right input moves the player from x = 2 to between 5.5 and 6.5, and
        // the camera follows its x.
        Engine.Run(1f);
        Assert.InRange(Player.transform.position.x, 5.5f, 6.5f);
        Transform camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        Assert.Equal(Player.transform.position.x, camera.position.x, 3);

        Input.SetAxis("Horizontal", -1);
        // Six seconds of left input stop the camera at its limit of -10 while the player goes on
        // to about 5% of the screen width, facing left.
        Engine.Run(6f);
        Assert.Equal(-10f, camera.position.x, 3);
        Vector3 onScreen = camera.GetComponent<Camera>().WorldToScreenPoint(Player.transform.position);
        Assert.InRange(onScreen.x, Screen.width * 0.04f, Screen.width * 0.06f);
        Assert.False(Control.facingRight);
    }

    [Fact]
    public void TilesRecycleAndTheSectionGateHoldsTheView()
    {
        Play(Scenes.AlexiaStart, 0);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(3f);
        // After three seconds the four tiles sit at 0, 10, 20 and 30 with ContadorPiso at 2; ten
        // more seconds reach the gate, where the camera is held at x = 30 and the player stops
        // between 37 and 39.
        float[] tiles = Level.Foregrounds.Select(t => t.transform.position.x).ToArray();
        Assert.Equal(new[] { 0f, 10f, 20f, 30f }, tiles);
        Assert.Equal(2, Level.ContadorPiso);

        Engine.Run(10f);
        CameraFollow camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>();
        Assert.True(Level.ContadorPiso >= 3);
        Assert.Equal(30f, camera.maxXAndY.x, 3);
        Assert.Equal(30f, camera.transform.position.x, 3);
        Assert.InRange(Player.transform.position.x, 37f, 39f);

        // permitirAvazar resets ContadorPiso and moves the camera limits to the x of the second
        // and third tiles.
        Level.permitirAvazar();
        Assert.Equal(0, Level.ContadorPiso);
        Assert.Equal(Level.Foregrounds[1].transform.position.x, camera.minXAndY.x);
        Assert.Equal(Level.Foregrounds[2].transform.position.x, camera.maxXAndY.x);
    }

    [Fact]
    public void AWaveSpawnsAndEndsWhenItsEnemiesDie()
    {
        Play(Scenes.AlexiaStart, 0);
        // Five seconds in, a wave of 2 or 3 enemies is active in mode 2; clearing it counts each
        // death in ReturnMaximoMuertes and the saved Muertes and leaves at least one coin.
        Engine.Run(5f);
        int wave = Enemies.Length;
        Assert.InRange(wave, 2, 3);
        Assert.Equal(2, Level.GetMododeJuego());

        FinishWave();
        Engine.Run(3f);
        Assert.Empty(Enemies);
        Assert.Equal(wave, Level.ReturnMaximoMuertes());
        Assert.Equal(wave, PlayerPrefs.GetInt("Muertes"));
        Assert.Contains(GameObject.FindObjectsOfType<SpriteRenderer>(), r => r.name == "Coin(Clone)");

        Input.SetAxis("Horizontal", 1);
        // Walking on leaves mode 2 for mode 0, with ContadorPiso reset.
        for (int i = 0; i < 200 && Level.GetMododeJuego() == 2; i++)
        {
            Engine.Step();
        }
        Assert.Equal(0, Level.GetMododeJuego());
        Assert.Equal(0, Level.ContadorPiso);
    }

    [Fact]
    public void WalkingOntoADroppedCoinCreditsItAndScores()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        // At life 9 a single punch kills the enemy so it drops a coin; walking onto it from two
        // units left credits 5 Monedas and adds 1 to the score.
        Enemies[0].GetComponent<ControladorEnemigo>().vida = 9;
        Punch(Enemies[0]);
        Engine.Run(2f);
        GameObject coin = GameObject.Find("Coin(Clone)");
        int score = Level.ReturnScore();
        Player.transform.position = coin.transform.position + new Vector3(-2, 0, 0);
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1f);
        Assert.True(coin == null);
        Assert.Equal(5, PlayerPrefs.GetInt("Monedas"));
        Assert.Equal(score + 1, Level.ReturnScore());
    }

    [Fact]
    public void AContainerPunchedAtThePlayersDepthLeavesALifeItem()
    {
        Play(Scenes.CharlieStart, 1);
        Engine.Run(1.6f);
        PlaySections(2);
        GameObject box = GameObject.FindGameObjectWithTag("ItemGen");
        // From this offset the punch misses the container; the direct Punch breaks it, and the
        // life item it leaves restores life from Originallife - 10 to Originallife when walked
        // over, then disappears.
        Player.transform.position = box.transform.position + new Vector3(-1.2f, -0.8f, 0);
        Engine.Step();
        Tap("Punch");
        Engine.Run(0.4f);
        Assert.True(box != null);

        Punch(box);
        Assert.True(box == null);
        Control.life = Control.Originallife - 10;
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1f);
        Assert.Equal(Control.Originallife, Control.life);
        Assert.False(Shown("LifeItem(Clone)"));
    }

    [Fact]
    public void LandedHitsCountTheComboAndTheScore()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        GameObject enemy = Enemies[0];
        // Three landed punches show 3 HITS, a score of 1 + 2 + 3 = 6 and energy 3, one per hit.
        for (int i = 0; i < 3; i++)
        {
            Punch(enemy);
        }
        Assert.Equal("3", Level.NumberC.text);
        Assert.Equal("HITS", Level.Hit.text);
        Assert.Equal(1 + 2 + 3, Level.ReturnScore());
        Assert.Equal("6", GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(3f, Control.energy);
        Assert.True(enemy.GetComponent<ControladorEnemigo>().vida < 100);

        // After 2.5 seconds without a hit the label is back to HIT and the next punch counts from
        // 1.
        Engine.Run(2.5f);
        Assert.Equal("HIT", Level.Hit.text);
        Punch(enemy);
        Assert.Equal("1", Level.NumberC.text);
    }

    [Fact]
    public void APunchThenAPunchLaunchesTheEnemyAndASlamInTheAirBringsItDown()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        ControladorEnemigo enemy = Enemies[0].GetComponent<ControladorEnemigo>();
        // A punch followed by two quick taps launches the enemy more than 0.5 above its ground; a
        // jump and a punch then bring it back near the ground with jump cleared and the Fall
        // animation.
        Punch(enemy.gameObject);
        Tap("Punch");
        Engine.Run(0.1f);
        Tap("Punch");
        Engine.Run(0.3f);
        Assert.True(enemy.jump);
        Assert.True(enemy.transform.position.y > enemy.ground + 0.5f);

        Tap("Jump");
        Engine.Run(0.1f);
        Tap("Punch");
        Engine.Run(0.3f);
        Assert.False(enemy.jump);
        Assert.InRange(enemy.transform.position.y, enemy.ground - 0.5f, enemy.ground + 0.2f);
        Assert.Equal("Fall", enemy.GetComponent<Animator>().CurrentState(0));
    }

    [Fact]
    public void AFullEnergyBarShowsTheSuperButtonAndTheSuperHitsEnemies()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        GameObject enemy = Enemies[0];
        // Energy 0.5 below full is topped up by one punch, which shows the super button; the
        // super, used from two units left, sets energy to 0, hides the button and takes 25 from
        // the enemy's life.
        Control.energy = Control.Originalenergy - 0.5f;
        Assert.False(Shown("SuperButton"));
        Punch(enemy);
        Assert.Equal(Control.Originalenergy, Control.energy);
        Assert.True(Shown("SuperButton"));

        float before = enemy.GetComponent<ControladorEnemigo>().vida;
        Player.transform.position = enemy.transform.position + new Vector3(-2, 0, 0);
        Scenes.Press("SuperButton");
        Engine.Run(0.3f);
        Assert.Equal(0f, Control.energy);
        Assert.False(Shown("SuperButton"));
        Assert.Equal(before - 25f, enemy.GetComponent<ControladorEnemigo>().vida);
    }

    /// <summary>A punch of 9 leaves the enemy dying, or with less life than the super takes.</summary>
    [Theory]
    [InlineData(9f)]
    [InlineData(10f)]
    public void AnEnemyHitBySuperWhileDyingOrWithLessLifeThanItTakesStillDiesAndIsReported(float life)
    {
        // With life 9 or 10, the punch and then the super still destroy the enemy, and its death
        // is counted once.
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        GameObject enemy = Enemies[0];
        enemy.GetComponent<ControladorEnemigo>().vida = life;
        Punch(enemy);
        Control.energy = Control.Originalenergy;
        Tap("Super");
        Engine.Run(3f);
        Assert.True(enemy == null);
        Assert.Equal(1, Level.ReturnMaximoMuertes());
    }

    [Fact]
    public void DamageResetsTheComboAndADeathCostsALife()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        Punch(Enemies[0]);
        Assert.Equal("1", Level.NumberC.text);

        // One EnemyPunch leaves life at 95 and breaks the combo, so the next hit counts 1 again.
        Player.SendMessage("OnTriggerEnter2D", Blow("EnemyPunch"));
        Assert.Equal(95f, Control.life);
        Engine.Step();
        Punch(Enemies[0]);
        Assert.Equal("1", Level.NumberC.text);

        // A death with lives left costs one, 3 to 2; six seconds later the player has life again,
        // layer 1 is in state none and no death menu shows.
        Control.life = 0;
        Engine.Run(1f);
        Assert.Equal(2, Total.GetLife());
        Engine.Run(6f);
        Assert.True(Control.life > 0);
        Assert.Equal("none", Player.GetComponent<Animator>().CurrentState(1));
        Assert.False(Shown("MenuMuerte(Clone)"));
    }

    [Fact]
    public void WithNoLivesLeftTheDeathMenuShowsAndReturnsToTheMenu()
    {
        // Two RestLife calls leave one life, so this death reaches 0 and opens exactly one death
        // menu, whose button returns to the menu scene.
        for (int i = 0; i < 2; i++)
        {
            Total.RestLife();
        }
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(0.5f);
        Control.life = 0;
        Engine.Run(7f);
        Assert.Equal(0, Total.GetLife());
        Assert.Single(GameObject.FindObjectsOfType<Transform>(), t => t.name == "MenuMuerte(Clone)");
        Assert.True(Scenes.Press("DeathMenuToMain"));
        Assert.Equal(Scenes.Menu, ActiveScene);
    }

    [Fact]
    public void PauseStopsTimeAndHidesTheControls()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Step();
        // While paused the time scale is 0, so a second of input leaves the player at x = 2;
        // Resume restores 1, and leaving for the menu from pause restores it too.
        Scenes.Press("PauseButton");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PausaMenu") && !Shown("PunchButton") && !Shown("Joystick(Clone)"));
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1f);
        Assert.Equal(2f, Player.transform.position.x, 3);
        Input.SetAxis("Horizontal", 0);

        Scenes.Press("Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(!Shown("PausaMenu") && Shown("PunchButton"));
        Scenes.Press("PauseButton");
        Scenes.Press("PauseToMenu");
        Assert.Equal(Scenes.Menu, ActiveScene);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AfterTheLastSectionTheScoreIsReportedAndTheNextLevelLoads()
    {
        Play(Scenes.AlexiaStart, 0);
        EndLevelScript end = Level.GetComponent<EndLevelScript>();
        // Two sections end this level: the end script is enabled and the joystick hidden, one step
        // later the score is level 0's best, and after 3.5 seconds the next level loads and is
        // saved as the level to play.
        PlaySections(2);
        Assert.True(end.enabled);
        Assert.False(Shown("Joystick(Clone)"));
        Engine.Step();
        int score = Level.ReturnScore();
        Assert.True(score > 0);
        Assert.Equal(score, Total.GetHighScoreofLevel(0));
        Engine.Run(3.5f);
        Assert.Equal(Scenes.AlexiaStart + 1, ActiveScene);
        Assert.Equal(Scenes.AlexiaStart + 1, Total.GetLeveltoPlay(0));
        Assert.Equal(score, Total.GetHighScoreofLevel(0));
    }

    [Fact]
    public void SurvivalRunsEndlessWavesAndEndsAtDeathWithTheScore()
    {
        // In survival, clearing a wave sets mode 1 and enemies spawn again within three seconds;
        // at death the score is saved as level 16's best and the menu loads.
        Play(Scenes.Survival, 1);
        Engine.Run(5f);
        FinishWave();
        Engine.Run(3f);
        Assert.Equal(1, Level.GetMododeJuego());
        Engine.Run(3f);
        Assert.NotEmpty(Enemies);

        Control.life = 0;
        Engine.Run(6f);
        Assert.Equal(Level.ReturnScore(), Total.GetHighScoreofLevel(16));
        Engine.Run(3f);
        Assert.Equal(Scenes.Menu, ActiveScene);
    }

    [Fact]
    public void AFingerDraggedOnTheStickMovesThePlayer()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Step();
        GameObject stick = GameObject.Find("Joystick(Clone)");
        Camera gui = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
        Vector3 rest = stick.transform.position;
        // The stick sits under a panel away from the origin, and a finger already lifted starts no drag.
        GameObject panel = new GameObject("Panel");
        panel.transform.position = new Vector3(2, 0, 3);
        stick.transform.parent = panel.transform;
        stick.SendMessage("OnTouchDown", 4);
        Engine.Step();
        Assert.Equal(Vector2.zero, stick.GetComponent<Joystick>().movimiento);

        // Finger puts touch 4 at the screen point x units right of the stick's rest position, seen
        // through the GUI camera.
        Touch Finger(float x) => new Touch { fingerId = 4, position = gui.WorldToScreenPoint(rest + new Vector3(x, 0, 0)) };
        // Dragging from 0.2 to 0.7 reads 0.5 on the stick's x and walks the player to between 3.5
        // and 4.5.
        Input.SetTouches(Finger(0.2f));
        stick.SendMessage("OnTouchDown", 4);
        Input.SetTouches(Finger(0.7f));
        Engine.Run(1f);
        Assert.Equal(0.5f, stick.GetComponent<Joystick>().movimiento.x, 3);
        Assert.InRange(Player.transform.position.x, 3.5f, 4.5f);

        // Dragging to 3 clamps the stick to one unit from rest and plays Run; lifting the finger
        // puts it back at rest with zero movement.
        Input.SetTouches(Finger(3));
        Engine.Run(0.5f);
        Assert.Equal(rest.x + 1, stick.transform.position.x, 3);
        Assert.Equal("Run", Player.GetComponent<Animator>().CurrentState(0));

        Input.SetTouches();
        Engine.Step();
        Assert.Equal(rest, stick.transform.position);
        Assert.Equal(Vector2.zero, stick.GetComponent<Joystick>().movimiento);
    }
}
