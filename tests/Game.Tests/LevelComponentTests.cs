/*
 * Tests components inside a loaded street level, or with only the objects they look up by tag or
 * name. One test checks depth sorting and shadows on spawned enemies and the player. One disables
 * ControlNivel and hands ControlNivel1 the level's tiles, spawner and enemy prefab. The rest build
 * bare objects for the intro taunt, the super bar and the debug stick.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Parts tested with the game around them: depth order and shadows in a street level, the older
/// level controller set into one, and the debug stick.
/// </summary>
public class LevelComponentTests : GameTest
{
    [Fact]
    public void EnemiesSortByDepthAndShadowsFollowTheirBodies()
    {
        Play(Scenes.AlexiaStart, 0);
        Engine.Run(3f);
        GameObject enemy = Enemies[0];
        SpriteRenderer body = enemy.GetComponent<SpriteRenderer>();
        SpriteRenderer shadow = enemy.GetComponentInChildren<SombraEnemigos>().GetComponent<SpriteRenderer>();
        // A sprite is set so the shadow has one to copy, which Assert.Same checks.
        body.sprite = new Sprite();
        enemy.transform.position = new Vector3(6, -2.4f, 0);
        Engine.Step();
        // Lower on screen draws in front: y=-2.4 gives 3 and y=-1.5 gives -4, and the shadow stays
        // one order below the body.
        Assert.Equal(3, body.sortingOrder);
        Assert.Equal(2, shadow.sortingOrder);
        Assert.Same(body.sprite, shadow.sprite);
        enemy.transform.position = new Vector3(6, -1.5f, 0);
        Engine.Step();
        Assert.Equal(-4, body.sortingOrder);
        Assert.Equal(-5, shadow.sortingOrder);

        GameObject playerShadow = Scenes.Make("PlayerShadow", Player.transform);
        SpriteRenderer copy = playerShadow.AddComponent<SpriteRenderer>();
        playerShadow.AddComponent<PruebaSombra>().Original = Player;
        // The player shadow's renderer goes off for the jump and is back on within 1.5 s.
        Tap("Jump");
        Engine.Step();
        Assert.False(copy.enabled);
        Engine.Run(1.5f);
        Assert.True(copy.enabled);
        ControladorEnemigo control = enemy.GetComponent<ControladorEnemigo>();
        control.vida = 9;
        Player.transform.position = enemy.transform.position + new Vector3(-1.2f, 0, 0);
        Engine.Step();
        Tap("Punch");
        bool hopped = false;
        for (int i = 0; i < 30; i++)
        {
            Engine.Step();
            hopped |= control.jump;
            // On each of the 30 frames the enemy shadow must be off exactly when control.jump is
            // set, and at least one frame must have it set.
            Assert.Equal(!control.jump, shadow.enabled);
        }
        Assert.True(hopped);
    }

    [Fact]
    public void TheOlderLevelControllerRecyclesTilesAndRespawnsItsTwoEnemies()
    {
        Play(Scenes.AlexiaStart, 0);
        // Disabling ControlNivel leaves ControlNivel1 alone in charge of tiles and spawns.
        Level.enabled = false;
        ControlNivel1 nivel = LevelObject.AddComponent<ControlNivel1>();
        nivel.Foregrounds = Level.Foregrounds;
        nivel.BaseForegrounds = nivel.BaseBackground = Level.BaseForegrounds;
        nivel.Bacgroundsfather = Level.Backgroundsfather;
        nivel.Backgrounds = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            nivel.Backgrounds[i] = Scenes.Make("Background", nivel.Bacgroundsfather.transform);
            nivel.Backgrounds[i].transform.position = new Vector3(-10 + 10 * i, 1, 0);
        }
        nivel.EnemySpawner = Level.EnemySpawner;
        nivel.EnemigoBase = Level.Enemigos[0];
        nivel.Enemigos = new GameObject[2];
        Engine.Step();
        Player.transform.position = new Vector3(11, -2, 0);
        Engine.Step();
        // With the player at x=11 the foregrounds read 0, 10, 20 and 40.45, the last background
        // 39.71, and the camera's right limit matches the last foreground.
        Assert.Equal(new[] { 0f, 10f, 20f, 40.45f }, nivel.Foregrounds.Select(t => t.transform.position.x));
        Assert.Equal(20f + 19.71f, nivel.Backgrounds[3].transform.position.x, 3);
        CameraFollow camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>();
        Assert.Equal(40.45f, camera.maxXAndY.x, 3);

        nivel.revivir1 = nivel.revivir2 = true;
        Engine.Run(3.1f);
        float x = camera.transform.position.x;
        Assert.Equal(new Vector3(x - 11, -1.5f, 0), nivel.Enemigos[0].transform.position);
        // After 3.1 s the two enemies reappear 11 units either side of the camera at y -1.5 and
        // -2.5, the right one at z 1, with direccion 1 and 2, and both revive flags are cleared.
        Assert.Equal(new Vector3(x + 11, -2.5f, 1), nivel.Enemigos[1].transform.position);
        Assert.Equal(new[] { 1, 2 }, nivel.Enemigos.Select(e => e.GetComponent<EnemigosIA>().direccion));
        Assert.False(nivel.revivir1 || nivel.revivir2);
    }

    [Fact]
    public void TheTauntWaitsForThePlayerToExist()
    {
        StartGame intro = new GameObject("Intro").AddComponent<StartGame>();
        intro.Taunt2 = true;
        // This first frame runs with no Player-tagged object and must raise no engine error; the
        // taunt is applied on a later frame once the player exists.
        Engine.Step();
        GameObject hero = new GameObject("Hero") { tag = "Player" };
        Animator anim = hero.AddComponent<Animator>();
        hero.AddComponent<PlayerControl>().enabled = false;
        Engine.Step();
        Assert.True(anim.GetBool("Taunt2"));
    }

    [Fact]
    public void TheSuperBarWidensWithTheShareOfLifeLeft()
    {
        Play(Scenes.AlexiaStart, 0);
        // The bar's own PlayerHealth is disabled so that only PlayerSuper sets HealthBar's scale.
        GameObject.Find("Bars(Clone)").GetComponent<PlayerHealth>().enabled = false;
        new GameObject("SuperBar").AddComponent<PlayerSuper>();
        Player.GetComponent<PlayerControl>().life = 25;
        Engine.Step();
        // Life 25 gives scale 0.25, the share of life left.
        Assert.Equal(0.25f, GameObject.Find("HealthBar").transform.localScale.x, 3);
    }

    [Fact]
    public void TheDebugStickLogsTouchesAndClicks()
    {
        ColliderJoystick stick = new GameObject("stick").AddComponent<ColliderJoystick>();
        Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(100, 200) });
        Input.mousePosition = new Vector3(300, 400, 0);
        string printed = Printed(() =>
        {
            foreach (string touch in new[] { "OnTouchEnter", "OnTouchDown", "OnTouchUp", "OnTouchExit" })
            {
                // The 0 is cast to object so it is passed as the message argument.
                stick.SendMessage(touch, (object)0);
            }
            foreach (string click in new[] { "OnMouseDown", "OnMouseOver", "OnMouseUp" })
            {
                stick.SendMessage(click);
            }
        });
        // Newlines become | so the log compares as one line: touch Down prints the touch position,
        // and mouse Down, Over and Up each print the mouse position, Down and Up after their
        // names.
        Assert.Equal("Enter|X = 100 Y = 200|Down|X = 100 Y = 200|Up|Exit|Down|X = 300 Y = 400|X = 300 Y = 400|Up|X = 300 Y = 400|",
            printed.Replace(System.Environment.NewLine, "|"));
    }
}
