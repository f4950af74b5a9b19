/*
 * Drives a knife-soldier enemy through three behaviours chosen by comportamiento. In 0 it holds a
 * slot 1.3 to 1.8 units beside the player and kicks or punches on a random timer. In 1 it wanders
 * in short random bursts, and in 2 it closes to 2 units from the player and punches once. Update
 * runs the state machine each frame, turns behaviour 1 into 2 after 1.3 seconds, and copies the
 * walk flag into the Animator's "Walk" bool. Behaviour 2 hands back to 1 itself, so 1 and 2
 * alternate, and this class never sets 0.
 */
using System;
using UnityEngine;

public class Soldier_Knife_IA : MonoBehaviour
{
    private GameObject player;
    private Animator animPlayer;
    private SpriteRenderer spriteRenderer;

    private ControlNivel cNivel;
    /// <summary>
    /// True while CompareVector places the soldier inside its slot beside the player in behaviour
    /// 0.
    /// </summary>
    private bool enPosicion;
    /// <summary>
    /// Seconds left until the next behaviour-0 attack roll; it is re-drawn between minTimeDaño and
    /// maxTimeDaño each time it runs out.
    /// </summary>
    private float siguienteGolpe;
    /// <summary>
    /// Time spent out of position in behaviour 0. The soldier starts walking only once this exceeds
    /// esperaMovimiento, and it drops back to zero once the soldier is in position.
    /// </summary>
    private float movimientopermitido;
    private float esperaMovimiento;

    private float x;
    private float y;
    /// <summary>
    /// Shared timer: behaviour 1 counts it down to the next burst and behaviour 2 counts it up
    /// through the punch. Setting it to 0 when leaving either state makes the next state act on its
    /// first frame.
    /// </summary>
    private float timeNextAction;
    /// <summary>
    /// In behaviour 1 this is true for an idle burst and false for a moving one; it flips at each
    /// new burst.
    /// </summary>
    private bool stanby;
    /// <summary>
    /// Set once behaviour 2 reaches its punching spot; from then on the soldier stops approaching
    /// and times the punch.
    /// </summary>
    private bool punchit;
    public bool walk;

    public GameObject controlador;

    /// <summary>
    /// Seconds spent in behaviour 1. Update switches to 2 when this reaches
    /// tiempoCambioComportamiento, and behaviour 2 zeroes it on its way back.
    /// </summary>
    private float cambiarComportamiento;
    private float tiempoCambioComportamiento = 1.3f;

    /// <summary>
    /// 1 puts the soldier's slot to the player's right and 2 to the left. With any other value
    /// CompareVector never reports in position and behaviour 0 moves only vertically.
    /// </summary>
    public int direccion;
    public int comportamiento;
    public float runSpeed = 2f;
    public float minTimeDaño = 1f;
    public float maxTimeDaño = 3f;

    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;

    private ControladorEnemigo controlEnemigo;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        cNivel = controlador.GetComponent<ControlNivel>();

        siguienteGolpe = UnityEngine.Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = UnityEngine.Random.Range(0.4f, 0.8f);
        controlEnemigo = GetComponent<ControladorEnemigo>();
    }

    private void Update()
    {
        MaquinaDeEstados();

        // Only behaviour 1 is timed here: after 1.3 seconds of it the soldier commits to the
        // charge of behaviour 2.
        if (comportamiento == 1)
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento += Time.deltaTime;
            }

            else
            {
                comportamiento = 2;
            }
        }

        // A falling soldier must not play the walk animation, so this overrides whatever the state
        // machine decided this frame.
        if (controlEnemigo.fall)
        {
            walk = false;
        }

        animPlayer.SetBool("Walk", walk);
    }

    /// <summary>
    /// Runs one frame of the current behaviour. Each case reads and writes the shared walk, x, y
    /// and timer fields, so whatever one case leaves behind is where the next state starts.
    /// </summary>
    private void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            case 0:
                if (siguienteGolpe > 0)
                {
                    siguienteGolpe -= Time.deltaTime;
                }

                else
                {
                    // A new delay is drawn even when no attack fires, so a soldier caught
                    // mid-animation waits another full interval.
                    siguienteGolpe = siguienteGolpe = UnityEngine.Random.Range(minTimeDaño, maxTimeDaño);
                    // Attacks start only from the idle pose, and a 50/50 draw on Random.value
                    // picks the kick or the punch trigger.
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing"))
                    {
                        float random = UnityEngine.Random.value;
                        if (random < 0.5)
                        {
                            animPlayer.SetTrigger("Kick");
                        }

                        else
                        {
                            animPlayer.SetTrigger("Punch");
                        }
                    }
                }

                // The target takes its height from PlayerControl.ground rather than from the
                // player's transform y.
                enPosicion = CompareVector(gameObject.transform.position, new Vector3(player.transform.position.x, player.GetComponent<PlayerControl>().ground, player.transform.position.z), direccion);
                if (!enPosicion)
                {
                    movimientopermitido += Time.deltaTime;
                    // The short random wait of 0.4 to 0.8 seconds keeps the soldier from chasing
                    // the moment the player steps away.
                    if (movimientopermitido > esperaMovimiento)
                    {
                        walk = true;
                        // Clearing a pending Fall trigger and the Backwards flag at the start of a
                        // walk keeps the backward pose left over from behaviour 1 from playing
                        // during the approach.
                        animPlayer.ResetTrigger("Fall");
                        animPlayer.SetBool("Backwards", false);
                    }

                    else
                    {
                        walk = false;
                    }
                }

                else
                {
                    walk = false;
                    movimientopermitido = 0;
                }

                if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                {
                    if (walk)
                    {
                        // Example for direccion 1 with the player at x 0: the slot runs from 1.3
                        // to 1.8. A soldier at x 3 gets x = 0 - 3 + 1.6 = -1.4, clamped to -1, so
                        // it walks left toward 1.6. Inside the slot x stays 0.
                        x = 0;
                        if (direccion == 1)
                        {
                            if ((transform.position.x > player.transform.position.x + 1.8f) ||
                                (transform.position.x < player.transform.position.x + 1.3f))
                            {
                                x = player.transform.position.x - transform.position.x + 1.6f;
                            }
                        }

                        else if (direccion == 2)
                        {
                            if ((transform.position.x < player.transform.position.x - 1.8f) ||
                                (transform.position.x > player.transform.position.x - 1.3f))
                            {
                                x = player.transform.position.x - transform.position.x - 1.6f;
                            }
                        }

                        // Vertical gap to the player's ground. It is clamped to ±1 only beyond
                        // half a unit, so small gaps are closed more slowly.
                        y = player.GetComponent<PlayerControl>().ground - transform.position.y;

                        // x becomes a pure direction (-1, 0 or 1), so horizontal speed equals
                        // runSpeed whatever the distance.
                        if (x > 0f)
                        {
                            x = 1f;
                        }

                        else if (x < 0f)
                        {
                            x = -1f;
                        }

                        if (y > 0.5)
                        {
                            y = 1f;
                        }
                        else if (y < -0.5)
                        {
                            y = -1f;
                        }

                        // Units per second: at runSpeed 2 a diagonal step moves about 2.8 units
                        // per second, because the vector is not normalized.
                        Vector3 mover = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
                        transform.position += mover;
                    }
                }
                break;

            case 1:
                // A new burst is rolled when the countdown runs out, or when a limit check below
                // has zeroed it.
                if (timeNextAction <= 0f)
                {
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    timeNextAction = UnityEngine.Random.Range(0.5f, 1.1f);
                    stanby = !stanby;
                    walk = !stanby;
                    // Random direction in [-2, 2] on each axis; the loop re-rolls y only when it
                    // exactly equals x.
                    x = UnityEngine.Random.Range(-2f, 2f);
                    y = UnityEngine.Random.Range(-2f, 2f);
                    while (x == y)
                    {
                        y = UnityEngine.Random.Range(-1.5f, 1.5f);
                    }

                    // Values between -0.3 and 0.3 are nudged by +0.8, so every burst moves at
                    // least 0.5 along each axis; for example x = -0.1 becomes 0.7.
                    if ((x > -0.3f) && (x < 0.3f))
                    {
                        x += 0.8f;
                    }

                    if ((y > -0.3f) && (y < 0.3f))
                    {
                        y += 0.8f;
                    }

                    // At the top or bottom edge of the play area, or more than 5 units from the
                    // player horizontally, any component pointing further out is mirrored back in.
                    if ((transform.position.y <= limiteInferiorEscenario) && y < 0f)
                    {
                        y = -y;
                    }

                    if ((transform.position.y >= limiteSuperiorEscenario) && y > 0f)
                    {
                        y = -y;
                    }

                    if (transform.position.x < player.transform.position.x - 5f && x < 0f)
                    {
                        x = -x;
                    }

                    if (transform.position.x > player.transform.position.x + 5f && x > 0f)
                    {
                        x = -x;
                    }
                }

                // Counts down during idle bursts too, so idle and moving bursts alternate.
                timeNextAction -= Time.deltaTime;

                if (!stanby)
                {
                    // Reaching a vertical limit mid-burst cancels the burst: vertical speed drops
                    // to zero, and the zeroed timer rolls a new burst next frame.
                    if ((transform.position.y <= limiteInferiorEscenario) && y < 0f)
                    {
                        y = 0f;
                        timeNextAction = 0f;
                        walk = false;
                    }

                    if ((transform.position.y >= limiteSuperiorEscenario) && y > 0f)
                    {
                        y = 0f;
                        timeNextAction = 0f;
                        walk = false;
                    }

                    // Backwards is set when the step points away from the player, so the retreat
                    // plays the backward walk.
                    if (x < 0f)
                    {
                        if (player.transform.position.x > transform.position.x)
                        {
                            animPlayer.SetBool("Backwards", true);
                        }

                        else
                        {
                            animPlayer.SetBool("Backwards", false);
                        }
                    }

                    if (x > 0f)
                    {
                        if (player.transform.position.x < transform.position.x)
                        {
                            animPlayer.SetBool("Backwards", true);
                        }

                        else
                        {
                            animPlayer.SetBool("Backwards", false);
                        }
                    }

                    Vector3 move = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;

                    // Besides standing and Walk, the backward-walk state WalkB also allows
                    // movement here, because behaviour 1 can play it.
                    if ((animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") ||
                        animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")) ||
                        animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                    {
                        transform.position += move;
                        Debug.Log("Walking");
                    }
                }
                break;

            case 2:
                // The approach speed is a fixed 4 units per second, independent of runSpeed.
                float attackMove = 4f * Time.deltaTime;
                if (!punchit)
                {
                    Vector3 fight;
                    // The spot is 2 units from the player on the soldier's current side, at the
                    // player's ground and z 0, so the soldier approaches from where it already
                    // stands.
                    if (player.transform.position.x > transform.position.x)
                    {
                        fight = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0f), attackMove);
                        // Arrival is exact equality, which MoveTowards returns once the remaining
                        // distance fits in one step. Zeroing timeNextAction while walking makes
                        // the punch fire on the first frame after arrival.
                        if (fight != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0f))
                        {
                            walk = true;
                            timeNextAction = 0f;
                            animPlayer.SetBool("Backwards", false);
                        }

                        else
                        {
                            walk = false;
                            punchit = true;
                            timeNextAction = 0f;
                        }

                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                        {
                            transform.position = fight;
                        }
                    }

                    else
                    {
                        fight = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0f), attackMove);
                        if (fight != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0f))
                        {
                            walk = true;
                            timeNextAction = 0f;
                            animPlayer.SetBool("Backwards", false);
                        }

                        else
                        {
                            walk = false;
                            punchit = true;
                            timeNextAction = 0f;
                        }

                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                        {
                            transform.position = fight;
                        }
                    }
                }

                else
                {
                    // timeNextAction is exactly 0 only on the first punching frame, so the Punch
                    // trigger is set once.
                    if (timeNextAction == 0f)
                    {
                        animPlayer.SetTrigger("Punch");
                    }

                    timeNextAction += Time.deltaTime;

                    // After 1.2 seconds the soldier returns to wandering. Setting stanby to true
                    // together with the zeroed timer makes the next behaviour-1 frame start a
                    // moving burst, and the zeroed switch timer allows another 1.3 seconds before
                    // the next charge.
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1;
                        punchit = false;
                        timeNextAction = 0f;
                        cambiarComportamiento = 0f;
                        stanby = true;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns true only when the enemy lies within the 1.3 to 1.8 unit band on the side given by
    /// direccion (1 right, 2 left) and within 0.15 vertically. For example, with the player at (0,
    /// 0) and direccion 1, (1.5, 0.1) is in position and (1.5, 0.2) is not.
    /// </summary>
    private bool CompareVector(Vector3 Enemigo, Vector3 Player, int direccion)
    {
        switch (direccion)
        {
            case 1:
                if ((Enemigo.x > Player.x + 1.8f) || (Enemigo.x < Player.x + 1.3f))
                {
                    return false;
                }

                else if ((Enemigo.y > Player.y + 0.15f) || (Enemigo.y < Player.y - 0.15f))
                {
                    return false;
                }

                else
                {
                    return true;
                }

            case 2:
                if ((Enemigo.x < Player.x - 1.8f) || (Enemigo.x > Player.x - 1.3f))
                {
                    return false;
                }

                else if ((Enemigo.y > Player.y + 0.15f) || (Enemigo.y < Player.y - 0.15f))
                {
                    return false;
                }

                else
                {
                    return true;
                }

            default:
                return false;
        }

    }
}
