/*
 * Exercises the motorcycle level: riding limits, shooting riders, damage from enemy attacks,
 * deaths and respawns, the end of the level and bullet hits on the truck. Ride reaches the level
 * the way play does, from Alexia's first level through ChangeLevel, while Continue reaches
 * Charlie's copy through saved PlayerPrefs and the menu; both step once so the new level has
 * started. Moto and Bike fetch their components from the current level and player on each use, so
 * they follow objects recreated by a scene load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MotoTests : GameTest
{
    static ControlNivelMoto Moto => LevelObject.GetComponent<ControlNivelMoto>();
    static PlayerMotorcycleControl Bike => Player.GetComponent<PlayerMotorcycleControl>();

    /// <summary>Alexia's street level, then on to the motorcycle level as GameController goes, and its first frame.</summary>
    static void Ride()
    {
        Play(Scenes.AlexiaStart, 0);
        Total.ChangeLevel();
        Engine.Step();
    }

    /// <summary>Charlie's saved story at the motorcycle level, continued from the menu.</summary>
    static void Continue()
    {
        // These two keys mark Charlie's story as started with the motorcycle level saved, which is
        // what lets the Continue press load it.
        PlayerPrefs.SetInt("Historia1", 1);
        PlayerPrefs.SetInt("Nivel1", Scenes.CharlieStart + 1);
        Scenes.Press("TapToStart");
        Scenes.Press("Play");
        Scenes.Press("PickCharlie");
        Scenes.Press("Continue");
        Engine.Step();
    }

    /// <summary>
    /// The player's screen position as a fraction of the screen width, so 0 is the left edge and 1
    /// the right.
    /// </summary>
    static float ScreenX => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().WorldToScreenPoint(Player.transform.position).x / Screen.width;

    [Fact]
    public void TheBikeRidesWithinTheScreenMarginsAndTheRoadsDepth()
    {
        Ride();
        Assert.Equal(Scenes.AlexiaStart + 1, ActiveScene);
        Assert.Equal("Moto(Clone)", Player.name);
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        // Three seconds of full input reach the limits: about 0.91 of the width with height
        // between -1 and -0.85 at top right, about 0.08 with height between -4.15 and -4 at bottom
        // left.
        Engine.Run(3f);
        Assert.InRange(ScreenX, 0.91f, 0.92f);
        Assert.InRange(Player.transform.position.y, -1f, -0.85f);

        Input.SetAxis("Horizontal", -1);
        Input.SetAxis("Vertical", -1);
        Engine.Run(3f);
        Assert.InRange(ScreenX, 0.08f, 0.09f);
        Assert.InRange(Player.transform.position.y, -4.15f, -4f);

        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
        // With the axes at zero, shifting the joystick object one unit right drives the bike back
        // to the same right and top limits.
        GameObject.Find("Joystick(Clone)").transform.position += new Vector3(1, 0, 1);
        Engine.Run(3f);
        Assert.InRange(ScreenX, 0.91f, 0.92f);
        Assert.InRange(Player.transform.position.y, -1f, -0.85f);
    }

    [Fact]
    public void ShotsAtARidersDepthKillItBelow10LifeAndTheKillCounts()
    {
        Ride();
        Engine.Run(1.3f);
        GameObject rider = Enemies.Single();
        int shots = 0;
        // The loop stops once the combo counter shows text, at most 30 tries; each shot is fired
        // from two units left of the rider at its height, and the kill comes with the 17th shot.
        for (; shots < 30 && Moto.NumberC.text == ""; shots++)
        {
            Player.transform.position = rider.transform.position + new Vector3(-2, 0, 0);
            Engine.Step();
            Scenes.Press("FireButton");
            Engine.Run(0.1f);
        }
        Assert.Equal(17, shots);
        Assert.Equal("1", Moto.NumberC.text);
        Assert.Equal(1, Moto.ReturnScore());
        Assert.Equal("1", GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        // The killed rider moves left by more than 9 within half a second and is destroyed within
        // a further 2.5 seconds.
        float x = rider.transform.position.x;
        Engine.Run(0.5f);
        Assert.True(rider.transform.position.x < x - 9);
        Engine.Run(2.5f);
        Assert.True(rider == null);
    }

    [Fact]
    public void TacksKunaiAndRailsHurtTheBike()
    {
        Ride();
        Engine.Run(1.3f);
        GameObject rider = Enemies.Single();
        // Each attack is launched from an offset to the bike; life drops from 250 by 4 for the
        // tacks, 8 more for the kunai and 6 more for the rail, ending at 232.
        rider.transform.position = Player.transform.position + new Vector3(5, 0.6f, 0);
        rider.SendMessage("GenerarTacks");
        Engine.Run(0.1f);
        Assert.Equal(250f - 4, Bike.life);

        rider.transform.position = Player.transform.position + new Vector3(7, -1.7f, 0);
        rider.SendMessage("GenerarKunai");
        Engine.Run(0.1f);
        Assert.Equal(250f - 4 - 8, Bike.life);

        Object.Instantiate(Moto.Helicoptero.GetComponent<ComportamientoHelicoptero>().ShootRails[1]);
        Engine.Run(0.1f);
        Assert.Equal(250f - 4 - 8 - 6, Bike.life);
    }

    [Fact]
    public void ADeathCostsALifeAndRespawnsAtTheIndicatorUntilNoneAreLeft()
    {
        Continue();
        // Lives go from 3 to 2 and the bike is moved past x = -20; the loop steps up to 500 frames
        // while muerto stays set, printing the interstitial message, and the bike then reappears
        // at the indicator with full life, 250.
        Bike.life = 0;
        Engine.Run(1f);
        Assert.Equal(2, Total.GetLife());
        Assert.True(Player.transform.position.x < -20);
        Assert.Contains("Interstitial is not ready yet", Printed(() =>
        {
            for (int i = 0; i < 500 && Bike.muerto; i++)
            {
                Engine.Step();
            }
        }));
        Assert.Equal(Moto.Indicator.transform.position, Player.transform.position);
        Assert.Equal(250f, Bike.life);

        // One more RestLife leaves 1 life, so the next death reaches 0 and opens the death menu
        // instead of a respawn.
        Total.RestLife();
        Bike.life = 0;
        Engine.Run(5f);
        Assert.Equal(0, Total.GetLife());
        Assert.True(Shown("MenuMuerte(Clone)"));
        Assert.True(Scenes.Press("DeathMenuToMain"));
        Assert.Equal(Scenes.Menu, ActiveScene);
    }

    [Fact]
    public void AtTheLastKillTheRestExplodeTheScoreIsReportedOnceAndTheNextLevelLoads()
    {
        Ride();
        // With MaximoEnemigos at 2, a third rider is still on the road when the second kill ends
        // the level.
        Moto.MaximoEnemigos = 2;
        while (Enemies.Length < 3)
        {
            Engine.Step();
        }
        GameObject[] riders = Enemies;
        riders[0].SendMessage("KillMotoEnemy");
        Engine.Run(0.1f);
        Assert.Equal("KILL", Moto.Hit.text);
        riders[1].SendMessage("KillMotoEnemy");
        Engine.Run(0.1f);
        Assert.Equal("2", Moto.NumberC.text);
        Assert.Equal("KILLS", Moto.Hit.text);
        int score = Moto.ReturnScore();
        // Expected score is 1 + 2 for the two hits plus a bonus between 100000 / 14 = 7142 and
        // 100000 / 12 = 8333, and it is already stored as level 1's best.
        Assert.InRange(score, 1 + 2 + 100000 / 14, 1 + 2 + 100000 / 12);
        Assert.Equal(score, Total.GetHighScoreofLevel(1));

        // The remaining rider leaves more than 30 units to the left, the score does not change,
        // and the next level loads a second later.
        float x = riders[2].transform.position.x;
        Engine.Run(2f);
        Assert.True(riders[2].transform.position.x < x - 30);
        Assert.Equal(score, Moto.ReturnScore());
        Engine.Run(1f);
        Assert.Equal(Scenes.AlexiaStart + 2, ActiveScene);
        Assert.Equal(score, Total.GetHighScoreofLevel(1));
    }

    [Fact]
    public void ABulletHitsTheTruckOnlyAtItsDepth()
    {
        Ride();
        GameObject truck = new GameObject("Truck");
        truck.tag = "BossTruck";
        truck.AddComponent<TruckControl>();
        BoxCollider2D body = truck.AddComponent<BoxCollider2D>();
        body.offset = new Vector2(0, 1.5f);
        body.size = new Vector2(4, 3);
        // The bullet is expected to survive when the truck sits 1.5 below the bike and to be gone
        // when it sits 0.5 above it.
        foreach ((float depth, bool hit) in new[] { (-1.5f, false), (0.5f, true) })
        {
            truck.transform.position = Player.transform.position + new Vector3(4, depth, 0);
            Tap("Punch");
            Engine.Run(0.3f);
            Assert.Equal(hit, !Shown("Bullet(Clone)"));
            Engine.Run(1f);
        }
    }
}
