/*
 * Builds a street level's scene in code. Build adds ControlNivel to an object tagged
 * LevelController and passes it to Fill, which sets its tuning fields and makes cameras, tiles,
 * spawners, enemy and item prefabs, controls, bars and player; LevelHud then adds the combo
 * labels, score labels and pause menu. Fill and LevelHud take the controller as dynamic, so the
 * same assignments serve any controller whose fields share these names. Prefabs go under
 * Scenes.PrefabHolder's inactive holder and do not run until copied. PlayerClips and EnemyClips
 * are the HostAnimator transition tables for players and enemies.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A street level: ControlNivel with its tiles, spawners, enemy prefabs, on-screen controls, bars,
/// combo HUD, pause menu and camera, and the players GameController hands out. The world's ground
/// band is y -3.5 to -1; the HUD lives apart, around (1000, 1000, 0), seen by the GUI camera from above.
/// </summary>
public static class StreetLevel
{
    /// <summary>
    /// Far from the ground band, so HUD objects never overlap the world; the GUI camera sits 10
    /// above this point.
    /// </summary>
    public static readonly Vector3 Hud = new Vector3(1000, 1000, 0);

    /// <summary>
    /// States a first punch or kick can start from; the second punch or kick has its own entry from
    /// Punch or Kick.
    /// </summary>
    static readonly string[] Idle = { "standing", "Walk", "Run" };

    /// <summary>
    /// The player's controller: attacks on layer 0 (a second punch or kick during the first is the
    /// uppercut or the round kick, a punch in the air the slam), knock-down on layer 1, the super on layer 2.
    /// </summary>
    public static readonly Clip[] PlayerClips =
    {
        new Clip { when = "Taunt1", state = "Taunt1", length = 1.5f, events = new[] { "IniciarJuego" }, target = "LevelController" },
        new Clip { when = "Taunt2", state = "Taunt2", length = 1.5f, events = new[] { "IniciarJuego" }, target = "LevelController" },
        new Clip { when = "Taunt3", state = "Taunt3", length = 1.5f, events = new[] { "IniciarJuego" }, target = "LevelController" },
        new Clip { when = "Punch", from = Idle, state = "Punch", length = 0.3f, hitbox = "Punch" },
        new Clip { when = "Kick", from = Idle, state = "Kick", length = 0.35f, hitbox = "Kick" },
        new Clip { when = "Punch", from = new[] { "Punch" }, state = "Uper", length = 0.35f, hitbox = "Punch" },
        new Clip { when = "Kick", from = new[] { "Kick" }, state = "RoundKick", length = 0.4f, hitbox = "Kick" },
        new Clip { when = "Punch", from = new[] { "Jump" }, state = "Slam", length = 0.3f, hitbox = "Punch" },
        new Clip { when = "Danno", from = new[] { "standing", "Walk", "Run", "Punch", "Kick", "Danno" }, state = "Danno", length = 0.3f },
        new Clip { when = "JumpEnd", from = new[] { "Jump" }, state = "JumpEnd", length = 0.25f, events = new[] { "ResetSpeed" } },
        new Clip { when = "Jump", hold = true, from = new[] { "standing", "Walk", "Run", "Punch", "Kick" }, state = "Jump" },
        new Clip { when = "Run", hold = true, from = new[] { "standing", "Walk" }, state = "Run" },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
        new Clip { when = "Fall", layer = 1, from = new[] { "none" }, state = "Fall", then = null },
        new Clip { when = "HitGround", layer = 1, from = new[] { "none", "Fall" }, state = "HitGround", then = null },
        new Clip { when = "Rise", layer = 1, from = new[] { "HitGround" }, state = "Rise", length = 0.5f, events = new[] { "resetFall" }, then = "none" },
        new Clip { when = "Super", layer = 2, from = new[] { "none" }, state = "SuperAnim", length = 1f, hitbox = "Super", then = "none" },
    };

    /// <summary>A street enemy's controller.</summary>
    public static readonly Clip[] EnemyClips =
    {
        new Clip { when = "Death", hold = true, state = "Death", length = 0.6f, events = new[] { "iniciarMuerte" }, then = null },
        new Clip { when = "Jump", hold = true, from = new[] { "standing", "Walk", "Run", "Danno" }, state = "Jump" },
        new Clip { when = "Throw", hold = true, state = "Throw" },
        new Clip { when = "Fall", state = "Fall", length = 0.1f, events = new[] { "FallDustCreate" }, then = null },
        new Clip { when = "Get Up", from = new[] { "Fall" }, state = "GetUp", length = 0.5f },
        new Clip { when = "Danno", from = new[] { "standing", "Walk", "Punch", "Kick", "Danno" }, state = "Danno", length = 0.3f },
        new Clip { when = "Punch", from = new[] { "standing", "Walk" }, state = "Punch", length = 0.5f, hitbox = "Punch" },
        new Clip { when = "Kick", from = new[] { "standing", "Walk" }, state = "Kick", length = 0.5f, hitbox = "Kick" },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
    };

    /// <summary>Builds the level for the character (0 Alexia, 1 Charlie); its objects are returned for the caller to set up further.</summary>
    public static ControlNivel Build(int character, int id, bool intro, bool survival)
    {
        // The tag is what Program's lookups and the taunt clips' LevelController target find.
        GameObject level = Scenes.Make("Level", null, "LevelController");
        ControlNivel nivel = level.AddComponent<ControlNivel>();
        // Added disabled, so its Start and Update wait until something enables it.
        level.AddComponent<EndLevelScript>().enabled = false;
        nivel.survival = survival;
        // Passing survival as allKinds gives a survival level all fifteen enemy kinds and any
        // other just the orange gang.
        Fill(nivel, character, id, intro, survival);
        // Runs after Fill, with GetCurrentScore and GetLevelScore as the score and best-score
        // label components.
        LevelHud<GetCurrentScore, GetLevelScore>(nivel, "HIT", "ComboCount");
        return nivel;
    }

    /// <summary>
    /// The scene around a street level's controller, ControlNivel or ControlNivelSur (their fields have
    /// the same names): cameras, tiles, spawners, enemies (the orange gang, or all fifteen kinds in
    /// blocks of three), decorations, item box, controls, bars and player.
    /// </summary>
    public static void Fill(dynamic nivel, int character, int id, bool intro, bool allKinds)
    {
        // The dynamic controller is cast back to Component to reach its GameObject.
        GameObject level = ((Component)nivel).gameObject;
        // Everything made under this holder stays inactive; the level works on copies.
        Transform prefabs = Scenes.PrefabHolder();

        GameObject camera = Scenes.Make("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();
        // Made here so the joystick below can be given it as its source camera.
        Camera gui = GuiCamera();

        level.AddComponent<AudioSource>().clip = new AudioClip();
        nivel.IdDeEscenario = id;
        nivel.esinicial = intro;
        // Only the opening level gets StartGame with Taunt1 set; intro is also stored in esinicial
        // above.
        if (intro)
        {
            level.AddComponent<StartGame>().Taunt1 = true;
        }
        // The ground band: the upper limit -1 and lower -3.5 bracket the spawners' y of -1.5 and
        // -2.5 and the tiles' -2.
        nivel.limiteSuperiorEscenario = -1f;
        nivel.limiteInferiorEscenario = -3.5f;
        nivel.numeroTotalEnemigos = 6;
        nivel.numMinEnemigos = 2;
        nivel.numMaxEnemigos = 4;
        // Scenes.Build sets this again after Build returns: 3 for Charlie's opening level, 2 for
        // Alexia's, so this 2 stays for survival.
        nivel.NumeroDeRepeticiones = 2;
        nivel.Foregrounddistance = 10;
        nivel.LimiteHorizontallJefe = 8;
        nivel.FGObjects = new[] { Scenes.Make("Lamppost", prefabs), Scenes.Make("Bench", prefabs) };
        // Both decorations sit at y -0.5, just above the ground band's top at -1.
        foreach (GameObject decoration in nivel.FGObjects)
        {
            decoration.transform.position = new Vector3(0, -0.5f, 0);
            decoration.AddComponent<SpriteRenderer>();
        }
        GameObject tile = Scenes.Make("Tile", prefabs);
        tile.AddComponent<SpriteRenderer>();
        // A tile prefab kept under the holder, apart from the four live tiles below.
        nivel.BaseForegrounds = tile;
        GameObject[] tiles = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // These tiles are children of the level, not the holder, so they are active: x = -10,
            // 0, 10 and 20 at y = -2, one every 10 units.
            tiles[i] = Scenes.Make("Tile", level.transform);
            tiles[i].transform.position = new Vector3(-10 + 10 * i, -2, 0);
            tiles[i].AddComponent<SpriteRenderer>();
        }
        nivel.Foregrounds = tiles;
        nivel.Backgroundsfather = Scenes.Make("Backgrounds", level.transform);
        GameObject origin = Scenes.Make("Origin", level.transform);
        origin.transform.position = new Vector3(2, -2, 0);
        nivel.puntoDeOrigen = origin;

        GameObject spawners = Scenes.Make("Spawners", level.transform);
        spawners.AddComponent<SpawnerController>();
        GameObject[] spawner = new GameObject[3];
        // Rows are x, y: one spawner at x -11 on the left and two at x 11 on the right, at depths
        // -1.5 and -2.5.
        float[,] spots = { { -11, -1.5f }, { 11, -2.5f }, { 11, -1.5f } };
        for (int i = 0; i < 3; i++)
        {
            spawner[i] = Scenes.Make("Spawner" + i, spawners.transform);
            // Local positions equal world ones, as Spawners and the level stay at the origin.
            spawner[i].transform.localPosition = new Vector3(spots[i, 0], spots[i, 1], 0);
        }
        nivel.EnemySpawner = spawner;

        GameObject coin = Pickup("Coin", prefabs);
        coin.GetComponent<ItemPickup>().dineroExtra = 5;
        GameObject dust = Scenes.Make("Dust", prefabs);
        GameObject sound = Scenes.Make("Sound", prefabs);
        sound.AddComponent<AudioSource>();
        // Either the fifteen kinds in numeroEnemigo order or a one-element array with the orange
        // gang, both sharing the same coin, dust and sound prefabs.
        GameObject[] enemigos = allKinds ? StreetEnemies.Prefabs(prefabs, coin, dust, sound) : new[] { Orange(prefabs, coin, dust, sound) };
        nivel.Enemigos = enemigos;
        // One entry per Enemigos entry, all zero: length 15 or 1.
        nivel.NumDeEnemigos = new int[enemigos.Length];
        GameObject item = Scenes.Make("ItemBox", prefabs, "ItemGen");
        item.AddComponent<SpriteRenderer>();
        // Offset 0.75 with height 1.5 puts the box from the pivot up to 1.5 above it.
        BoxCollider2D box = item.AddComponent<BoxCollider2D>();
        box.offset = new Vector2(0, 0.75f);
        box.size = new Vector2(1, 1.5f);
        // The box's ItemGenerator holds a LifeItem pickup made like the coin.
        item.AddComponent<ItemGenerator>().Item = Pickup("LifeItem", prefabs);
        nivel.ContenedorDeItem = new[] { item };

        // The stick uses the GUI camera made at the top of Fill.
        nivel.prefabjoystick = Joystick<Joystick>(prefabs, gui);
        nivel.prefabButtons = Buttons(prefabs, level);
        nivel.BarrasPersonaje = Bars(prefabs);
        // A ControlNivelSur controller gets a player with PlayerControlSur instead of
        // PlayerControl.
        nivel.defaulPlayer = Player(character, prefabs, nivel is ControlNivelSur);
    }

    /// <summary>A coin or item the player takes by walking onto it.</summary>
    static GameObject Pickup(string name, Transform prefabs)
    {
        GameObject pickup = Scenes.Make(name, prefabs);
        pickup.AddComponent<SpriteRenderer>();
        // Raised half a unit; the size stays the collider's default.
        pickup.AddComponent<BoxCollider2D>().offset = new Vector2(0, 0.5f);
        pickup.AddComponent<ItemPickup>();
        return pickup;
    }

    /// <summary>The camera the on-screen controls are touched through: above the HUD, looking down.</summary>
    public static Camera GuiCamera()
    {
        GameObject gui = Scenes.Make("GUI Camera", null, "GUICamera");
        // Ten above the HUD point, rotated 90 degrees about x so it looks straight down, with +z
        // as screen up.
        gui.transform.position = Hud + new Vector3(0, 10, 0);
        gui.transform.rotation = Quaternion.Euler(90, 0, 0);
        return gui.AddComponent<Camera>();
    }

    /// <summary>
    /// A level's HUD, whose fields ControlNivel, ControlNivelSur and ControlNivelMoto name alike: the
    /// combo (or kill) label with its Animator, the count, the splat, the level's own score and best
    /// score labels, and the pause menu.
    /// </summary>
    public static void LevelHud<TScore, TBest>(dynamic nivel, string hitText, string countName) where TScore : Component where TBest : Component
    {
        GameObject level = ((Component)nivel).gameObject;
        // The HUD is a child of the level, moved to the far-off Hud point.
        Transform hud = Scenes.Make("Hud", level.transform).transform;
        hud.position = Hud;
        Text hit = Scenes.Label("Hit", hud, hitText);
        hit.gameObject.AddComponent<Animator>();
        nivel.Hit = hit;
        nivel.NumberC = Scenes.Label(countName, hud);
        nivel.Splat = Scenes.Make("Splat", hud).AddComponent<Image>();
        // Only the TScore and TBest components are added; no reference to these labels is kept.
        Scenes.Label("Score", hud).gameObject.AddComponent<TScore>();
        Scenes.Label("BestScore", hud).gameObject.AddComponent<TBest>();
        GameObject pausa = Scenes.Make("PausaMenu", hud);
        // Both pause buttons send their message, with no value, to the level object.
        Scenes.Button("Resume", pausa.transform, level, "Pausando");
        Scenes.Button("PauseToMenu", pausa.transform, level, "RegresarMenuPrincipal");
        // Hidden: Scenes.Press refuses buttons not active in the hierarchy, so neither can be
        // pressed until the menu is shown.
        pausa.SetActive(false);
        nivel.PausaMenu = pausa;
    }

    /// <summary>The player of a character, as GameController and the levels spawn it.</summary>
    public static GameObject Player(int character, Transform prefabs, bool sur = false)
    {
        // Character 0 names the player Alexia, anything else Charlie; the Player tag is what
        // Program's lookups find.
        GameObject player = Scenes.Make(character == 0 ? "Alexia" : "Charlie", prefabs, "Player");
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<AudioSource>();
        BoxCollider2D body = player.AddComponent<BoxCollider2D>();
        // A 1 by 2 body raised by 1, spanning the pivot up to 2 above it.
        body.offset = new Vector2(0, 1);
        body.size = new Vector2(1, 2);
        // Assignable to PlayerControl either way, as PlayerControlSur derives from it.
        PlayerControl control = sur ? player.AddComponent<PlayerControlSur>() : player.AddComponent<PlayerControl>();
        control.indicePersonaje = character;
        control.numPlayer = character;
        control.runSpeed = control.maxSpeed;
        control.sonidosGolpes = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
        control.HurtSound = new[] { new AudioClip() };
        control.DeathSound = new AudioClip();
        control.Original = new Material();
        control.Damage = new Material();
        control.Blocking = new Material();
        GameObject effect = Scenes.Make("Effect", prefabs);
        // One shared placeholder object fills every effect and sound-object slot.
        control.JumpDust = control.FallDust = control.FallDust2 = control.Dash = control.SuperEffect = effect;
        control.BlockSound = control.LandSound = control.FallSound = effect;
        control.DamageSounds = new[] { effect };
        player.AddComponent<CharlieIA>();
        player.AddComponent<HostAnimator>().clips = PlayerClips;

        // Punch and Kick children share names with the clips' hitbox values; their PunchSounds
        // send SonidoPunno or SonidoPatada back to the player.
        Attack(player, "Punch", "Punch", "SonidoPunno", effect);
        Attack(player, "Kick", "Kick", "SonidoPatada", effect);
        GameObject super = Scenes.Make("Super", player.transform);
        BoxCollider2D wave = super.AddComponent<BoxCollider2D>();
        wave.offset = new Vector2(0, 1);
        // The Super child is much wider than the attack boxes, 8 by 3 centred 1 above the pivot,
        // and carries no tag.
        wave.size = new Vector2(8, 3);
        return player;
    }

    /// <summary>An attack collider: a child with the tag the targets check, and PunchSounds for the hits that land.</summary>
    static void Attack(GameObject player, string name, string tag, string sound, GameObject effect)
    {
        GameObject hit = Scenes.Make(name, player.transform, tag);
        BoxCollider2D box = hit.AddComponent<BoxCollider2D>();
        // Placed 0.9 in front and 1.2 up, a thin 0.8 by 0.4 strip.
        box.offset = new Vector2(0.9f, 1.2f);
        box.size = new Vector2(0.8f, 0.4f);
        PunchSounds sounds = hit.AddComponent<PunchSounds>();
        sounds.messageListener = player;
        sounds.messageToSend = sound;
        sounds.Efecto = effect;
        sounds.Punta = hit;
    }

    /// <summary>The orange gang member, enemy kind 0.</summary>
    public static GameObject Orange(Transform prefabs, GameObject coin, GameObject dust, GameObject sound)
    {
        // Plain EnemyPunch and EnemyKick tags; the kinds in StreetEnemies add a family suffix to
        // them, such as EnemyPunchZombies.
        GameObject enemy = Enemy("Orange", prefabs, "EnemyPunch", "EnemyKick", coin, dust, sound);
        enemy.GetComponent<ControladorEnemigo>().numeroEnemigo = 0;
        enemy.AddComponent<EnemigosIA>();
        return enemy;
    }

    /// <summary>A street enemy's body: ControladorEnemigo, its shadow and depth order, and its attack colliders.</summary>
    public static GameObject Enemy(string name, Transform prefabs, string punchTag, string kickTag, GameObject coin, GameObject dust, GameObject sound)
    {
        GameObject enemy = Scenes.Make(name, prefabs, "Enemy");
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<AudioSource>();
        BoxCollider2D body = enemy.AddComponent<BoxCollider2D>();
        body.offset = new Vector2(0, 1);
        body.size = new Vector2(1, 2);
        ControladorEnemigo control = enemy.AddComponent<ControladorEnemigo>();
        control.Monedas = new[] { coin };
        control.FallDust = dust;
        control.FallSound = sound;
        enemy.AddComponent<SpriteRenderCorrect>();
        enemy.AddComponent<HostAnimator>().clips = EnemyClips;
        // Two attack children, Punch and Kick, each tagged with the tag passed for it.
        foreach ((string child, string tag) in new[] { ("Punch", punchTag), ("Kick", kickTag) })
        {
            BoxCollider2D hit = Scenes.Make(child, enemy.transform, tag).AddComponent<BoxCollider2D>();
            // Offset 1.2 with width 1.2 spans 0.6 to 1.8 ahead, further than the player's box at
            // 0.5 to 1.3.
            hit.offset = new Vector2(1.2f, 1.2f);
            hit.size = new Vector2(1.2f, 0.4f);
        }
        GameObject shadow = Scenes.Make("Shadow", enemy.transform);
        shadow.AddComponent<SpriteRenderer>();
        // The shadow's SombraEnemigos is pointed at the enemy it belongs to.
        shadow.AddComponent<SombraEnemigos>().Original = enemy;
        return enemy;
    }

    /// <summary>The on-screen stick: DragJoystick moves it on the GUI camera's plane, and Joystick passes its position on.</summary>
    public static GameObject Joystick<T>(Transform prefabs, Camera gui) where T : Component
    {
        GameObject stick = Scenes.Make("Joystick", prefabs);
        // Six left of the HUD point and three below it on screen, since the GUI camera looks down
        // with +z up.
        stick.transform.position = Hud + new Vector3(-6, 0, -3);
        // Rotated like the GUI camera, so its 2D collider lies in the plane that camera sees.
        stick.transform.rotation = Quaternion.Euler(90, 0, 0);
        stick.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        stick.AddComponent<GUITexture>().enabled = false;
        stick.AddComponent<T>();
        DragJoystick drag = stick.AddComponent<DragJoystick>();
        // The stick can be dragged at most 1 unit, with the GUI camera as source, and reports its
        // position to its own object, where the T component sits.
        drag.distanciaMaxima = 1;
        drag.sourceCamera = gui;
        drag.positionListener = stick;
        return stick;
    }

    /// <summary>The right-hand buttons and the super button, sending to the level, whose child the player is.</summary>
    static GameObject Buttons(Transform prefabs, GameObject level)
    {
        GameObject buttons = Scenes.Make("Buttons", prefabs);
        buttons.transform.position = Hud;
        // Made inactive; copies keep that, so the controls stay hidden until activated, which
        // Program checks after the taunt.
        buttons.SetActive(false);
        HUD_ControlesMovil hud = buttons.AddComponent<HUD_ControlesMovil>();
        hud.botonRight = Scenes.Make("Right", buttons.transform);
        // Each sends its message and string value to the level; guard on and off share the value
        // Guard and differ only in message.
        StringButton("PunchButton", hud.botonRight, level, "golpeBoton", "Punch");
        StringButton("KickButton", hud.botonRight, level, "golpeBoton", "Kick");
        StringButton("JumpButton", hud.botonRight, level, "jumpButton", "Jump");
        StringButton("GuardButton", hud.botonRight, level, "GuardiaUp", "Guard");
        StringButton("GuardOffButton", hud.botonRight, level, "GuardiaDown", "Guard");
        StringButton("PauseButton", hud.botonRight, level, "Pausa", "Algo");
        // The super button takes no value and starts hidden.
        hud.boton_S = Scenes.Button("SuperButton", buttons.transform, level, "Super");
        hud.boton_S.SetActive(false);
        return buttons;
    }

    /// <summary>
    /// Like Scenes.Button, but the value sent is a string; the button is not returned.
    /// </summary>
    public static void StringButton(string name, GameObject parent, GameObject listener, string message, string value)
    {
        GameObject button = Scenes.Make(name, parent.transform);
        button.AddComponent<BoxCollider2D>();
        Collider_BroadCastMessage_String send = button.AddComponent<Collider_BroadCastMessage_String>();
        send.messageListener = listener;
        send.messageToSend = message;
        send.valueToSend = value;
    }

    /// <summary>The player's bars: life with the lives label, and energy.</summary>
    static GameObject Bars(Transform prefabs)
    {
        GameObject bars = Scenes.Make("Bars", prefabs);
        // Same x as the joystick and 4 above the HUD point on screen, where the stick is 3 below.
        bars.transform.position = Hud + new Vector3(-6, 0, 4);
        Scenes.Make("HealthBar", bars.transform).AddComponent<SpriteRenderer>();
        Scenes.Make("EnergyBar", bars.transform).AddComponent<SpriteRenderer>();
        // PlayerHealth shows lives through the Lives label under the bars.
        bars.AddComponent<PlayerHealth>().LifesMetter = Scenes.Label("Lives", bars.transform);
        bars.AddComponent<PlayerEnergy>();
        return bars;
    }
}
