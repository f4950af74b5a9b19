/*
 * Assembles each boss level on top of a street level: Build picks the boss by story step, and the
 * boss builders share Body, Hit, Shadow, LifeBar and Effect to make the objects their controllers'
 * fields point at. Each boss is driven by a clip table that HostAnimator reads, starting only the
 * first matching clip per layer, so the order of entries within a table matters. Attack colliders
 * are children named after a clip's hitbox, so HostAnimator shows them only while that clip plays.
 */
using UnityEngine;

/// <summary>
/// The boss levels, story steps 2 to 5: a street level in boss mode (ControlNivel shows its Boss at
/// start and holds the camera around it) with Spike, Mark, Coatl, or the two Rouge twins and the
/// TwinsControl that leads them. Each boss's controller is played from the states, triggers, bools
/// and animation events its script uses; its attack colliders carry the tags PlayerControl takes
/// hits from.
/// </summary>
public static class BossLevels
{
    /// <summary>
    /// The resting and moving states the attack, taunt and hurt clips may start from; a clip whose
    /// from is null may start from any state, even in the middle of another attack.
    /// </summary>
    static readonly string[] Idle = { "standing", "Walk", "Run" };

    /// <summary>
    /// HostAnimator starts only the first clip per layer whose parameter is set and whose from
    /// matches, so Death, listed first, wins over any trigger raised in the same frame. The two
    /// Danno entries differ only in from: during Cansado it plays DannoCansado and goes back to
    /// Cansado after 0.3 s, while during Attack_2 it plays Danno and goes back to standing. Fall
    /// and Cansado have no length, so they last until GetUp, Recover or Danno starts.
    /// </summary>
    static readonly Clip[] SpikeClips =
    {
        new Clip { when = "Death", hold = true, state = "Death", then = null },
        new Clip { when = "Fall", state = "Fall", then = null },
        new Clip { when = "GetUp", from = new[] { "Fall" }, state = "GetUp", length = 0.5f },
        new Clip { when = "Danno", from = new[] { "Cansado" }, state = "DannoCansado", length = 0.3f, then = "Cansado" },
        new Clip { when = "Danno", from = new[] { "Attack_2" }, state = "Danno", length = 0.3f },
        new Clip { when = "Cansado", state = "Cansado", then = null },
        new Clip { when = "Recover", from = new[] { "Cansado" }, state = "Recover", length = 0.4f },
        new Clip { when = "Attack1", from = Idle, state = "Attack_1", length = 0.6f, hitbox = "Punch", events = new[] { "RestablecerEstado" } },
        new Clip { when = "Attack2", from = Idle, state = "Attack_2", length = 0.9f, hitbox = "Kick", events = new[] { "RestablecerEstado" } },
        new Clip { when = "Run", hold = true, from = new[] { "standing", "Walk" }, state = "Run" },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
    };

    /// <summary>After his slash Mark runs for a teleporter (GoforaRun).</summary>
    static readonly Clip[] MarkClips =
    {
        new Clip { when = "Death", hold = true, state = "Death", then = null },
        new Clip { when = "Fall", state = "Fall", then = null },
        new Clip { when = "GetUp", from = new[] { "Fall" }, state = "GetUp", length = 0.5f },
        new Clip { when = "Damage", from = Idle, state = "Damage", length = 0.3f },
        new Clip { when = "Grenade", state = "Grenade", length = 0.8f, events = new[] { "GenerarGrenade", "GrenadeControl" } },
        new Clip { when = "Gun", state = "Gun", length = 0.6f, events = new[] { "GenerarBala", "shootthebastart" } },
        new Clip { when = "Slash", state = "Slash", length = 0.8f, hitbox = "Slash", events = new[] { "GoforaRun" } },
        new Clip { when = "Run", hold = true, from = new[] { "standing", "Walk" }, state = "Run" },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
    };

    /// <summary>
    /// Spin has no length and no then, so it lasts, with its collider shown, until the EndSpin
    /// trigger, which can only start from Spin. Kick and Punch have a null from and can cut into
    /// any clip; starting a clip stops the one playing on that layer and hides its collider.
    /// </summary>
    static readonly Clip[] CoatlClips =
    {
        new Clip { when = "Death", hold = true, state = "Death", then = null },
        new Clip { when = "Fall", state = "Fall", then = null },
        new Clip { when = "GetUp", from = new[] { "Fall" }, state = "GetUp", length = 0.5f },
        new Clip { when = "Damage", from = Idle, state = "Damage", length = 0.3f },
        new Clip { when = "Taunt", from = Idle, state = "Taunt", length = 0.8f, events = new[] { "Burlate" } },
        new Clip { when = "Stomp", from = Idle, state = "Stomp", length = 0.6f, hitbox = "Stomp", events = new[] { "GeneratePuff" } },
        new Clip { when = "Kick", state = "Kick", length = 0.6f, hitbox = "Kick" },
        new Clip { when = "Punch", state = "Punch", length = 0.5f, hitbox = "Punch" },
        new Clip { when = "Spin", from = Idle, state = "Spin", hitbox = "Spin", then = null },
        new Clip { when = "EndSpin", from = new[] { "Spin" }, state = "EndSpin", length = 0.3f },
        new Clip { when = "Run", hold = true, from = new[] { "standing", "Walk" }, state = "Run" },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
    };

    /// <summary>A twin's punch and its release from the wall end with ReturntoPlace; the slash leaves it stuck.</summary>
    static readonly Clip[] RougeClips =
    {
        new Clip { when = "Death", hold = true, state = "Death", then = null },
        new Clip { when = "Damage", from = new[] { "Atorado", "Forcejeo" }, state = "DamageAtorado", length = 0.3f, then = "Atorado" },
        new Clip { when = "Damage", from = new[] { "standing" }, state = "Damage", length = 0.3f },
        new Clip { when = "Punch", state = "Punch", length = 0.5f, hitbox = "Punch", events = new[] { "ReturntoPlace" } },
        new Clip { when = "Slash", state = "Slash", length = 0.6f, hitbox = "Slash", events = new[] { "GenerarSlashSound" }, then = "Atorado" },
        new Clip { when = "Atorado", from = new[] { "Atorado" }, state = "Forcejeo", length = 0.5f, events = new[] { "GenerarRoar1" }, then = "Atorado" },
        new Clip { when = "Liberar", state = "Liberar", length = 0.5f, events = new[] { "GenerarRoar2", "ReturntoPlace" } },
        new Clip { when = "Walk", hold = true, from = new[] { "standing" }, state = "Walk" },
        new Clip { when = "WalkB", hold = true, from = new[] { "standing" }, state = "WalkB" },
    };

    /// <summary>Builds the boss level of the story step (2 Spike, 3 Mark, 4 Coatl, 5 the twins) for the character.</summary>
    public static void Build(int character, int step)
    {
        // Spike, Mark and Coatl (levels 3 to 5) report to their own leaderboard; the twins bring the
        // finishing achievement of each character (17 Alexia, 18 Charlie).
        ControlNivel nivel = StreetLevel.Build(character, step < 5 ? step + 1 : 17 + character, false, false);
        Transform prefabs = Scenes.PrefabHolder();
        nivel.ActivarModoJefePrueba = true;
        // Step 2 builds Spike, 3 Mark and 4 Coatl, and any other value, 5 included, falls through
        // to the twins. Spike alone takes no prefab holder, because he throws nothing and has no
        // effect objects.
        nivel.Boss = step == 2 ? Spike(nivel) : step == 3 ? Mark(nivel, prefabs) : step == 4 ? Coatl(nivel, prefabs) : Twins(prefabs);
        // Disabling the twins' parent also hides both Rouge bodies, because they are its children.
        nivel.Boss.SetActive(false);
    }

    static GameObject Spike(ControlNivel nivel)
    {
        GameObject spike = Body("Spike", null, "Boss", new Vector3(7, -2, 0), SpikeClips);
        // Both boxes are 1.5 wide and centred 2.5 ahead, so they span local x 1.75 to 3.25; the
        // names match the hitbox of Attack_1 and Attack_2.
        Hit(spike, "Punch", "BossPunch", 2.5f, 1.5f);
        Hit(spike, "Kick", "BossKick", 2.5f, 1.5f);
        SpikeControl control = spike.AddComponent<SpikeControl>();
        control.OriginalSpikeLife = 100;
        control.LifeBar = LifeBar(nivel);
        control.DeathSound = control.Cansado = control.Carga = new AudioClip();
        return spike;
    }

    static GameObject Mark(ControlNivel nivel, Transform prefabs)
    {
        GameObject mark = Body("Mark", null, "BossMark", new Vector3(7, -2, 0), MarkClips);
        // Only the slash gets a collider here; the grenade and the bullet are separate thrown
        // prefabs, tagged Weapon and Proyectil.
        Hit(mark, "Slash", "Weapon", 1.5f, 2f);
        MarkControl control = mark.AddComponent<MarkControl>();
        control.OriginalLife = 200;
        control.ControlDeNivel = nivel.gameObject;
        control.LifeBar = LifeBar(nivel);
        control.Sombra = Shadow(mark);
        control.PuntoDeOrigen = Scenes.Make("Muzzle", mark.transform);
        control.PuntoDeOrigen.transform.localPosition = new Vector3(0.8f, 1.2f, 0);
        // The same GunSound object is passed to both thrown prefabs.
        control.GunSound = Effect("GunSound", prefabs);
        control.ObjetoALanzar = StreetEnemies.Thrown("Grenade", prefabs, 8, "Weapon", control.GunSound);
        control.ObjetoLanzable = StreetEnemies.Thrown("Bullet", prefabs, 12, "Proyectil", control.GunSound);
        control.DeathSound = control.Reto = new AudioClip();
        // There are two teleporters on each edge. An index below 2 gives x -7 and any other gives
        // x 7; an even index gives y -1.2 and an odd one y -3.3. So 0 is at (-7, -1.2), 1 at (-7,
        // -3.3), 2 at (7, -1.2) and 3 at (7, -3.3), all children of the level.
        control.Teleporter = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            control.Teleporter[i] = Scenes.Make("Teleporter" + i, nivel.transform);
            control.Teleporter[i].transform.position = new Vector3(i < 2 ? -7 : 7, i % 2 == 0 ? -1.2f : -3.3f, 0);
        }
        return mark;
    }

    static GameObject Coatl(ControlNivel nivel, Transform prefabs)
    {
        GameObject coatl = Body("Coatl", null, "BossCoatl", new Vector3(7, -2, 0), CoatlClips);
        // Spin and Stomp have reach 0, so they are centred on Coatl and strike both sides: Stomp
        // spans local x -2.5 to 2.5 and Spin -1.25 to 1.25.
        Hit(coatl, "Kick", "BossKick", 1.5f, 1.5f);
        Hit(coatl, "Punch", "BossPunch", 1.8f, 1.2f);
        Hit(coatl, "Spin", "BossKick", 0, 2.5f);
        Hit(coatl, "Stomp", "BossKick", 0, 5);
        CoatlControl control = coatl.AddComponent<CoatlControl>();
        control.OriginalLife = 200;
        control.ControlDeNivel = nivel.gameObject;
        control.limiteSuperiorEscenario = nivel.limiteSuperiorEscenario;
        control.limiteInferiorEscenario = nivel.limiteInferiorEscenario;
        control.LifeBar = LifeBar(nivel);
        control.Sombra = Shadow(coatl);
        control.PuffEffectYeah = Effect("Puff", prefabs);
        control.DeathSound = control.Risas = new AudioClip();
        return coatl;
    }

    /// <summary>The twins wait on their marks on either side; their punches knock down, and can hit the twin stuck in the wall.</summary>
    static GameObject Twins(Transform prefabs)
    {
        // This parent carries TwinsControl and both twins, and it is what becomes nivel.Boss.
        GameObject twins = Scenes.Make("Twins");
        twins.AddComponent<TwinsControl>();
        GameObject effect = Effect("KickEffect", prefabs);
        GameObject slash = Effect("SlashSound", prefabs);
        // Each mark both places its twin and sets that twin's Spot: twin 0 stands at (-5, -1.5) on
        // the left and twin 1 at (7, -2.5) on the right.
        Vector3[] marks = { new Vector3(-5, -1.5f, 0), new Vector3(7, -2.5f, 0) };
        for (int i = 0; i < 2; i++)
        {
            GameObject rouge = Body("Rouge" + i, twins.transform, "BossRouge", marks[i], RougeClips);
            // The punch is tagged BossKick, as Coatl's kicks are. The slash is 3.5 ahead and 3
            // wide, spanning local x 2 to 5.
            Hit(rouge, "Punch", "BossKick", 3, 2);
            Hit(rouge, "Slash", "Weapon", 3.5f, 3);
            RougeControl control = rouge.AddComponent<RougeControl>();
            control.TwinControl = twins;
            control.NumerodeGemelo = i;
            control.mark = Scenes.Make("Spot" + i, twins.transform);
            control.mark.transform.position = marks[i];
            control.Point = Scenes.Make("Point", rouge.transform);
            control.Point.transform.localPosition = new Vector3(0.5f, 1.2f, 0);
            control.Effect = effect;
            control.Slashfx = slash;
            control.Sombra = Shadow(rouge);
            control.DeathSound = control.Roar1 = control.Roar2 = new AudioClip();
        }
        return twins;
    }

    /// <summary>A boss's body: its controller's stand-in, sprite, voice and body collider.</summary>
    static GameObject Body(string name, Transform parent, string tag, Vector3 at, Clip[] clips)
    {
        GameObject body = Scenes.Make(name, parent, tag);
        body.transform.position = at;
        // HostPhysics treats the nearest ancestor with an Animator as the owner of every collider
        // under it, so a boss's own hitboxes never count as touching its body box.
        body.AddComponent<Animator>();
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<AudioSource>();
        BoxCollider2D box = body.AddComponent<BoxCollider2D>();
        // The body box is 2.5 tall and raised by 1.25, so it runs from the origin up to 2.5 above
        // it.
        box.offset = new Vector2(0, 1.25f);
        box.size = new Vector2(1.5f, 2.5f);
        // HostAnimator is added after the Animator, which its Awake looks up.
        body.AddComponent<HostAnimator>().clips = clips;
        return body;
    }

    /// <summary>An attack collider reaching forward from the boss, shown by its clip.</summary>
    static void Hit(GameObject body, string name, string tag, float reach, float width)
    {
        // The child's name must equal a clip's hitbox, because HostAnimator finds the collider to
        // show or hide by the names of direct children.
        BoxCollider2D hit = Scenes.Make(name, body.transform, tag).AddComponent<BoxCollider2D>();
        // The box is centred reach ahead in local x at height 1.2 and is 0.8 tall, covering y 0.8
        // to 1.6. HostPhysics places it through TransformPoint and lossyScale, so a body with a
        // mirrored x scale mirrors the reach too.
        hit.offset = new Vector2(reach, 1.2f);
        hit.size = new Vector2(width, 0.8f);
    }

    static GameObject Shadow(GameObject body)
    {
        GameObject shadow = Scenes.Make("Shadow", body.transform);
        shadow.AddComponent<SpriteRenderer>();
        shadow.AddComponent<ClonSombraGenerico>();
        return shadow;
    }

    static GameObject LifeBar(ControlNivel nivel)
    {
        // Spike, Mark and Coatl each get a bar of their own under the level, 6 to the right of the
        // HUD origin and 4 further in z; the twins get none.
        GameObject bar = Scenes.Make("BossLifeBar", nivel.transform);
        bar.transform.position = StreetLevel.Hud + new Vector3(6, 0, 4);
        bar.AddComponent<SpriteRenderer>();
        bar.AddComponent<BossEnergy>();
        return bar;
    }

    static GameObject Effect(string name, Transform prefabs)
    {
        GameObject effect = Scenes.Make(name, prefabs);
        effect.AddComponent<AudioSource>();
        return effect;
    }
}
