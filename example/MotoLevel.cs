using UnityEngine;

/// <summary>
/// The motorcycle level: ControlNivelMoto with its kill counter, pause menu, respawn Indicator, rider
/// spawn points, five shuttling markers and the helicopter's path; the bike, riders, helicopter,
/// controls and bars it spawns; the scrolling road and the cameras. The camera stands still over the
/// road, whose band is y -4 to -1; the HUD lives apart, at StreetLevel.Hud.
/// </summary>
public static class MotoLevel
{
    /// <summary>The bike's controller: it leans while it steers up or down.</summary>
    public static readonly Clip[] BikeClips =
    {
        new Clip { when = "Up", hold = true, state = "Up" },
        new Clip { when = "Down", hold = true, state = "Down" },
    };

    /// <summary>A rider's controller: each throw ends in the event that lets go of the tacks or the kunai.</summary>
    public static readonly Clip[] RiderClips =
    {
        new Clip { when = "Tacks", state = "Tacks", length = 0.4f, events = new[] { "GenerarTacks" } },
        new Clip { when = "Kunai", state = "Kunai", length = 0.4f, events = new[] { "GenerarKunai" } },
    };

    public static void Build()
    {
        Transform prefabs = Scenes.PrefabHolder();

        GameObject camera = Scenes.Make("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Camera gui = StreetLevel.GuiCamera();

        GameObject level = Scenes.Make("Level", null, "LevelController");
        ControlNivelMoto nivel = level.AddComponent<ControlNivelMoto>();
        nivel.IdDeEscenario = 1;
        nivel.MaximoEnemigos = 15;
        nivel.Indicator = Point("Indicator", level.transform, -4, -2.5f);
        nivel.NinjaGenerator = new[] { Point("RiderSpawn0", level.transform, -11, -1.5f), Point("RiderSpawn1", level.transform, 11, -3.5f) };
        nivel.IndicadoresMovimiento = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            nivel.IndicadoresMovimiento[i] = Point("Marker" + i, level.transform, 3 + i, -1.2f - 0.65f * i);
            nivel.IndicadoresMovimiento[i].AddComponent<MovimienoIndicadorMoto>().modificador = 0.5f * i;
        }
        nivel.CopterIndicator = new[] { Point("CopterTurn", level.transform, -3, 3), Point("CopterStart", level.transform, 14, 3) };

        GameObject sound = Scenes.Make("Sound", prefabs);
        sound.AddComponent<AudioSource>();
        GameObject explosion = Played("Explosion", prefabs, 0.5f, null, Vector3.zero, Vector2.zero, "Destroy");
        explosion.AddComponent<ExplosionBehav>().SoundFX = sound;
        GameObject impact = Played("Impact", prefabs, 0.3f, "WeaponEnemy", Vector3.zero, new Vector2(0.8f, 0.8f), "Destroy");
        impact.AddComponent<ExplosionBehav>().SoundFX = sound;
        GameObject flash = Scenes.Make("Flash", prefabs);

        // Thrown from 5 ahead and 0.6 behind the bike, or 7 ahead and 1.7 in front of it, both land
        // in the bike's lane, from its nose to where they were thrown.
        GameObject tacks = Played("Tacks", prefabs, 1f, "Weapon", new Vector3(-2.5f, -0.6f, 0), new Vector2(5, 0.3f));
        GameObject kunai = Played("Kunai", prefabs, 0.5f, "Proyectil", new Vector3(-3.5f, 1.7f, 0), new Vector2(7, 0.3f));
        nivel.EnemyNinjas = new[]
        {
            Rider("RedRider", prefabs, 0f, tacks, kunai, explosion),
            Rider("BlackRider", prefabs, 0.5f, tacks, kunai, explosion),
            Rider("WhiteRider", prefabs, 1f, tacks, kunai, explosion),
        };

        nivel.Helicoptero = Scenes.Make("Helicopter", prefabs);
        ComportamientoHelicoptero copter = nivel.Helicoptero.AddComponent<ComportamientoHelicoptero>();
        copter.ShootRails = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            copter.ShootRails[i] = Point("Rail" + i, prefabs, 0, -1.5f - i, "WeaponMoto");
            copter.ShootRails[i].AddComponent<BoxCollider2D>().size = new Vector2(18, 0.3f);
        }

        nivel.prefabjoystick = StreetLevel.Joystick<JoystickMoto>(prefabs, gui);
        nivel.prefabButtons = Buttons(prefabs, level);
        nivel.BarrasPersonaje = Bars(prefabs);
        nivel.defaulPlayer = Bike(prefabs, explosion, impact, flash);

        StreetLevel.LevelHud<GetCurrentScoreMoto, GetLevelScoreMoto>(nivel, "KILL", "KillCount");

        // Made after the level, whose Start brings the bike these sort themselves against.
        GameObject road = Scenes.Make("Road");
        EternalMovement scroll = road.AddComponent<EternalMovement>();
        scroll.BaseSpeed = 2;
        scroll.DistancetoNext = 20;
        scroll.Objetos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            scroll.Objetos[i] = Point("RoadTile", road.transform, -20 + 20 * i, -2.5f);
            GameObject post = Point("Post", scroll.Objetos[i].transform, -20 + 20 * i, -1);
            post.AddComponent<SpriteRenderer>();
            post.AddComponent<SpriteRenderCorrectMoto>();
        }
        GameObject sky = Scenes.Make("Sky");
        sky.AddComponent<SpriteRenderer>();
        sky.AddComponent<ScrollingUVs>();
    }

    static GameObject Point(string name, Transform parent, float x, float y, string tag = null)
    {
        GameObject point = Scenes.Make(name, parent, tag);
        point.transform.position = new Vector3(x, y, 0);
        return point;
    }

    /// <summary>
    /// An object whose one clip plays as it appears (its controller's entry state): its child "hitbox",
    /// tagged for what it hurts, is shown meanwhile, and the events are sent at the end.
    /// </summary>
    static GameObject Played(string name, Transform prefabs, float length, string hitTag, Vector3 hitAt, Vector2 hitSize, params string[] events)
    {
        GameObject played = Scenes.Make(name, prefabs);
        played.AddComponent<SpriteRenderer>();
        played.AddComponent<Animator>().SetTrigger("Play");
        played.AddComponent<HostAnimator>().clips = new[] { new Clip { when = "Play", state = name, length = length, hitbox = "hitbox", events = events, then = null } };
        if (hitTag != null)
        {
            GameObject hit = Scenes.Make("hitbox", played.transform, hitTag);
            hit.transform.localPosition = hitAt;
            hit.AddComponent<BoxCollider2D>().size = hitSize;
        }
        return played;
    }

    /// <summary>A rider: Ninja_Motorcycle_IA with its shadow, motorcycle and wheels, and the point it throws from.</summary>
    static GameObject Rider(string name, Transform prefabs, float pace, GameObject tacks, GameObject kunai, GameObject explosion)
    {
        GameObject rider = Body(name, prefabs, "Enemy", RiderClips);
        Ninja_Motorcycle_IA ia = rider.AddComponent<Ninja_Motorcycle_IA>();
        ia.ModificadorIndividual = pace;
        ia.TacksPrefab = tacks;
        ia.KunaiPrefab = kunai;
        ia.explocionPrefab = explosion;
        ia.InidicadorMovimiento = new GameObject[5];
        ia.Original = new Material();
        ia.Damage = new Material();
        ia.Point = Scenes.Make("Point", rider.transform);
        ia.SombraNinja = Scenes.Make("Shadow", rider.transform);
        ia.SombraNinja.AddComponent<SpriteRenderer>();
        ia.SombraNinja.AddComponent<ClonSombraGenerico>();
        ia.MotorcycleBody = Scenes.Make("Motorcycle", rider.transform);
        ia.MotorcycleBody.AddComponent<SpriteRenderer>();
        ia.Wheels = Scenes.Make("Wheels", rider.transform);
        ia.Wheels.AddComponent<SpriteRenderer>();
        return rider;
    }

    /// <summary>The bike: PlayerMotorcycleControl with a one-barrel gun and a spare two-barrel one, both firing MotoBulletControl bullets.</summary>
    static GameObject Bike(Transform prefabs, GameObject explosion, GameObject impact, GameObject flash)
    {
        GameObject bike = Body("Moto", prefabs, "Player", BikeClips);
        bike.transform.position = new Vector3(-4, -2.5f, 0);
        PlayerMotorcycleControl control = bike.AddComponent<PlayerMotorcycleControl>();
        control.speed = 6;
        control.limiteSuperiorEscenario = -1;
        control.limiteInferiorEscenario = -4;
        control.Original = new Material();
        control.Damage = new Material();
        control.explocionPrefab = explosion;
        control.DisparoFX = flash;
        GameObject bullet = Scenes.Make("Bullet", prefabs);
        bullet.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.2f);
        bullet.AddComponent<MotoBulletControl>().explosion = impact;
        control.Guns = new[] { Gun("Gun", bike, bullet, flash, 1), Gun("TwinGun", bike, bullet, flash, 2) };
        control.Guns[1].SetActive(false);
        return bike;
    }

    /// <summary>A motorcycle with its rider: the sprite, a body collider a bike long, and the clips its script waits for.</summary>
    static GameObject Body(string name, Transform prefabs, string tag, Clip[] clips)
    {
        GameObject go = Scenes.Make(name, prefabs, tag);
        go.AddComponent<Animator>();
        go.AddComponent<SpriteRenderer>();
        BoxCollider2D body = go.AddComponent<BoxCollider2D>();
        body.offset = new Vector2(0, 0.5f);
        body.size = new Vector2(2, 1);
        go.AddComponent<HostAnimator>().clips = clips;
        return go;
    }

    static GameObject Gun(string name, GameObject bike, GameObject bullet, GameObject flash, int barrels)
    {
        GameObject gun = Scenes.Make(name, bike.transform);
        MiniGunShooting shooting = gun.AddComponent<MiniGunShooting>();
        shooting.bullet = bullet;
        shooting.Gunfire = flash;
        shooting.TwoBarrells = barrels == 2;
        shooting.Barrells = new GameObject[barrels];
        for (int i = 0; i < barrels; i++)
        {
            shooting.Barrells[i] = Scenes.Make("Barrel" + i, gun.transform);
            shooting.Barrells[i].transform.localPosition = new Vector3(1.2f, 0.6f - 0.2f * i, 0);
        }
        return gun;
    }

    /// <summary>The fire and pause buttons, sending to the level, whose child the bike is.</summary>
    static GameObject Buttons(Transform prefabs, GameObject level)
    {
        GameObject buttons = Scenes.Make("Buttons", prefabs);
        buttons.transform.position = StreetLevel.Hud;
        buttons.SetActive(false);
        HUD_ControlesMovil hud = buttons.AddComponent<HUD_ControlesMovil>();
        hud.botonRight = Scenes.Make("Right", buttons.transform);
        StreetLevel.StringButton("FireButton", hud.botonRight, level, "golpeBoton", "Punch");
        StreetLevel.StringButton("PauseButton", hud.botonRight, level, "Pausa", "Algo");
        return buttons;
    }

    /// <summary>The bike's life bar and the lives label.</summary>
    static GameObject Bars(Transform prefabs)
    {
        GameObject bars = Scenes.Make("Bars", prefabs);
        bars.transform.position = StreetLevel.Hud + new Vector3(-6, 0, 4);
        Scenes.Make("HealthBar", bars.transform).AddComponent<SpriteRenderer>();
        bars.AddComponent<PlayerHealthMoto>().LifesMetter = Scenes.Label("Lives", bars.transform);
        return bars;
    }
}
