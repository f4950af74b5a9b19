using System.Linq;
using UnityEngine;

/// <summary>
/// The fifteen street enemy kinds as a level's Enemigos lists them, index = numeroEnemigo: 0-2 gangs,
/// 3-5 zombies, 6-8 ninjas, 9-11 suits, 12-14 soldiers (survival draws one block of three a wave).
/// Each is StreetLevel.Enemy's body with its AI, attacks tagged as PlayerControl's damage table reads
/// them, its thrown object where it has one, and the clips its AI waits for.
/// </summary>
public static class StreetEnemies
{
    static readonly string[] Ready = { "standing", "Walk" };

    /// <summary>The fifteen prefabs under the holder, in numeroEnemigo order.</summary>
    public static GameObject[] Prefabs(Transform prefabs, GameObject coin, GameObject dust, GameObject sound)
    {
        GameObject Body(int kind, string name, string tags)
        {
            GameObject enemy = StreetLevel.Enemy(name, prefabs, "EnemyPunch" + tags, "EnemyKick" + tags, coin, dust, sound);
            enemy.GetComponent<ControladorEnemigo>().numeroEnemigo = kind;
            return enemy;
        }

        GameObject gang = Body(1, "Green", "Pandillero");
        gang.AddComponent<Pandillero_Green_IA>();
        GameObject molotov = Body(2, "Molotov", "Pandillero");
        Pandillero_Molotov_IA thrower = molotov.AddComponent<Pandillero_Molotov_IA>();
        thrower.ObjetoLanzable = Thrown("Bottle", prefabs, 5f, "Weapon", sound);
        thrower.PuntoDeOrigen = Hand(molotov);
        Clips(molotov, new Clip { when = "Launch", from = Ready, state = "Launch", length = 0.4f, events = new[] { "GenerarMolotov" } });

        GameObject zombie = Body(3, "ZombieOrange", "Zombies");
        Zombie_Orange_IA slow = zombie.AddComponent<Zombie_Orange_IA>();
        slow.runSpeed = 1f;
        slow.minTimeDaño = 2f;
        slow.maxTimeDaño = 4f;
        GameObject green = Body(4, "ZombieGreen", "Zombies");
        green.AddComponent<Zombie_Green_IA>().runSpeed = 1f;
        GameObject cleaner = Body(5, "Cleaner", "Zombies");
        cleaner.AddComponent<Zombie_Cleaner_Prefab>().runSpeed = 1.5f;

        GameObject black = Ninja(Body(6, "NinjaBlack", "Ninja"));
        black.AddComponent<Ninja_Black_IA>();
        GameObject white = Ninja(Body(7, "NinjaWhite", "Ninja"), Cut());
        white.AddComponent<Ninja_White_IA>().CutSound = sound;
        GameObject red = Ninja(Body(8, "NinjaRed", "Ninja"), Cut(),
            new Clip { when = "Kunai", from = Ready, state = "Kunai", length = 0.4f, events = new[] { "GenerarKunai", "cambiarComportamientoAuno" } });
        Ninja_Red_IA kunai = red.AddComponent<Ninja_Red_IA>();
        kunai.CutSound = sound;
        kunai.ObjetoLanzable = Thrown("Kunai", prefabs, 10f, "Proyectil", sound);
        kunai.PuntoDeOrigen = Hand(red);

        GameObject purple = Body(9, "SuitPurple", "Mobsters");
        purple.AddComponent<Suit_Purple_IA>();
        GameObject yellow = Body(10, "SuitYellow", "Mobsters");
        yellow.AddComponent<Suit_Yellow_IA>();
        GameObject suit = Body(11, "SuitBlack", "Mobsters");
        suit.AddComponent<Suit_Black_IA>();

        GameObject fighter = Body(12, "SoldierFight", "Soldiers");
        fighter.AddComponent<Soldier_Fight_IA>();
        Clips(fighter, new Clip { when = "Punch2", from = Ready, state = "Punch2", length = 0.5f, hitbox = "Punch" });
        GameObject gunner = Body(13, "SoldierGun", "Soldiers");
        Soldier_Gun_IA gun = gunner.AddComponent<Soldier_Gun_IA>();
        gun.GunSound = sound;
        gun.ObjetoLanzable = Thrown("Bullet", prefabs, 15f, "Proyectil", sound);
        gun.PuntoDeOrigen = Hand(gunner);
        Clips(gunner, new Clip { when = "Shot", from = Ready, state = "Shot", length = 0.3f, events = new[] { "GenerarBala" } });
        GameObject knife = Body(14, "SoldierKnife", "Soldiers");
        knife.AddComponent<Soldier_Knife_IA>();

        return new[] { StreetLevel.Orange(prefabs, coin, dust, sound), gang, molotov, zombie, green, cleaner,
            black, white, red, purple, yellow, suit, fighter, gunner, knife };
    }

    /// <summary>The kind's own clips, played before the street enemy's.</summary>
    static void Clips(GameObject enemy, params Clip[] own) =>
        enemy.GetComponent<HostAnimator>().clips = own.Concat(StreetLevel.EnemyClips).ToArray();

    /// <summary>A ninja rushes in running.</summary>
    static GameObject Ninja(GameObject enemy, params Clip[] own)
    {
        Clips(enemy, own.Append(new Clip { when = "Run", hold = true, from = Ready, state = "Run" }).ToArray());
        return enemy;
    }

    /// <summary>A blade's punch, with its cut sound.</summary>
    static Clip Cut() =>
        new Clip { when = "Punch", from = Ready, state = "Punch", length = 0.5f, hitbox = "Punch", events = new[] { "GenerarSonidoCorte" } };

    static GameObject Hand(GameObject enemy)
    {
        GameObject hand = Scenes.Make("Hand", enemy.transform);
        hand.transform.localPosition = new Vector3(0.6f, 1.2f, 0);
        return hand;
    }

    /// <summary>
    /// A thrown object: MolotovLaunch carries it to where the player stood, where it bursts into a hit
    /// with the tag the player's damage table reads, which ExplosionBehav removes when its clip ends.
    /// </summary>
    public static GameObject Thrown(string name, Transform prefabs, float speed, string tag, GameObject sound)
    {
        GameObject hit = Scenes.Make(name + "Hit", prefabs, tag);
        BoxCollider2D box = hit.AddComponent<BoxCollider2D>();
        box.offset = new Vector2(0, 1.2f);
        box.size = new Vector2(1, 1);
        hit.AddComponent<SpriteRenderer>();
        // The controller's default: its one clip plays from the start.
        hit.AddComponent<Animator>().SetBool("Burst", true);
        hit.AddComponent<HostAnimator>().clips = new[] { new Clip { when = "Burst", hold = true, state = "Burst", length = 0.3f, events = new[] { "Destroy" }, then = null } };
        hit.AddComponent<ExplosionBehav>().SoundFX = sound;

        GameObject thrown = Scenes.Make(name, prefabs);
        thrown.AddComponent<SpriteRenderer>();
        MolotovLaunch launch = thrown.AddComponent<MolotovLaunch>();
        launch.stepValue = speed;
        launch.explosion = hit;
        launch.SoundFX = sound;
        return thrown;
    }
}
