/*
 * Runs an enemy as a state machine stepped each frame. State 1 wanders near the player in
 * alternating rest and walk legs. After eight seconds of wandering, Update picks at random between
 * state 2, which walks to a point two units beside the player at the player's ground height and
 * kicks, and state 0, which triggers a throw and returns to wandering in the same frame. The
 * fields x, y, stanby, timeNextAction and punchit hold progress between frames. GenerarMolotov
 * spawns the thrown object.
 */
using UnityEngine;
using System;

public class Pandillero_Molotov_IA : MonoBehaviour
{
    /// <summary>
    /// 0 throws, 1 wanders, 2 approaches and kicks; other values leave the enemy idle.
    /// </summary>
    public int comportamiento;
    public GameObject controlador;
    public bool walk;
    public float limiteSuperiorEscenario, limiteInferiorEscenario;

    private float cambiarComportamiento;
    /// <summary>
    /// GenerarMolotov spawns ObjetoLanzable at PuntoDeOrigen's position.
    /// </summary>
    public GameObject ObjetoLanzable, PuntoDeOrigen;

    /// <summary>
    /// Seconds of wandering before each attack choice; counted only in state 1.
    /// </summary>
    private float tiempoCambioComportamiento = 8f;//Este valor es parametro

    public float runSpeed= 2f;

    public float minTimeDaño = 1, maxTimeDaño = 3;


    private Animator animPlayer;
    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    /// <summary>
    /// timeNextAction counts a wander leg down, is held at 0 while approaching, and counts the kick
    /// up.
    /// </summary>
    private float siguienteGolpe, esperaMovimiento, timeNextAction;
    private bool stanby,punchit;
    private float x, y;

    ControladorEnemigo controlEnemigo;
    /// <summary>
    /// controlador must be assigned for the ControlNivel lookup; the Player-tagged object must
    /// carry PlayerControl.
    /// </summary>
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


    void Update()
    {
        MaquinaDeEstados();




        // Runs after the step, so state 0's immediate return to 1 is counted in the same frame.
        if (comportamiento == 1) //Atacando
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento += Time.deltaTime;
            }
            else
            {
                // realiza la accion según la probabilidad

                if (UnityEngine.Random.Range(0.0f, 0.99f) < 0.49f)
                {
                    // Range(0, 0.99) below 0.49 has probability about 49.5%, so the kick is picked
                    // slightly less often than the throw.
                    comportamiento = 2;
                }
                else
                {
                    comportamiento = 0;
                }
            }
        }

        // Falls do not clear walk here; only the step sets it.
        animPlayer.SetBool("Walk",walk);
    }

    private void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            // Takes one frame: the Launch trigger is set and wandering resumes with the timer at
            // 0.
            case 0:


                animPlayer.SetTrigger("Launch");
                    comportamiento = 1; 
                    // stanby false and timeNextAction 0 make state 1's first frame flip stanby to
                    // true, so a rest leg follows the throw.
                    stanby = false;
                    timeNextAction = 0;

                    cambiarComportamiento = 0;

                
                   

                break;
            case 1://stay
                // en caso de que llegue a 0 cambio de accion



                if (timeNextAction <= 0)
                {
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    // Legs last 2 to 4 s, alternating rest and walk as stanby flips; pending Fall
                    // and Danno triggers are cleared first.
                    timeNextAction = UnityEngine.Random.Range(2f, 4f);
                        stanby = !stanby;
                        walk = !stanby;
                        x = UnityEngine.Random.Range(-2f, 2f);
                        y = UnityEngine.Random.Range(-2f, 2f);


                        // Rerolls y in a narrower range until it differs from x.
                        while (x == y)
                        {
                            y = UnityEngine.Random.Range(-1.5f, 1.5f);
                        }

                        // Values in (-0.3, 0.3) gain 0.8, e.g. -0.25 becomes 0.55, so x is never
                        // 0.
                        if (x > -0.3F && x < 0.3F)
                            x = x + 0.8f;

                        if (y > -0.3F && y < 0.3F)
                            y = y + 0.8f;


                        // Reverses y at a vertical bound and x when beyond 5 units from the
                        // player, if heading further out.
                        if (transform.position.y <= limiteInferiorEscenario && y < 0)
                        {
                            y = -y;
                        }

                        if (transform.position.y >= limiteSuperiorEscenario && y > 0)
                        {
                            y = -y;
                        }

                        if (transform.position.x < player.transform.position.x - 5 && x < 0)
                        {
                            x = -x;
                        }

                        if (transform.position.x > player.transform.position.x + 5 && x > 0)
                        {
                            x = -x;
                        }

                    }
                    // Counts down through rests and walks; the next leg starts when it is at or
                    // below 0.
                    timeNextAction -= Time.deltaTime;

                // A bound hit while walking zeroes y and ends the leg, so a rest follows.
                if (stanby == false)
                {
                    if (transform.position.y <= limiteInferiorEscenario && y < 0)  // y<0 evitar rebote contrario
                    {
                        y = 0;
                        timeNextAction = 0;
                    }

                    if (transform.position.y >= limiteSuperiorEscenario && y > 0)
                    {
                        y = 0;
                        timeNextAction = 0;
                    }

                    // Backwards is set when moving away from the player horizontally; with x never
                    // 0, one branch applies.
                    if (x < 0f)
                    {
                        //si se esta movimiendo en x negativo en el ataque, y el jugador esta adelante, que camine hacia atras
                        if(player.transform.position.x > transform.position.x) 
                            animPlayer.SetBool("Backwards", true);
                        else
                            animPlayer.SetBool("Backwards", false);
                    }
                    if(x >0f)
                    {
                        //si se esta movimiendo en x positivo en el ataque, y el jugador esta adelante, que camine hacia atras
                        if (player.transform.position.x < transform.position.x)
                            animPlayer.SetBool("Backwards", true);
                        else
                            animPlayer.SetBool("Backwards", false);
                    }

                    // Unnormalized: x = -1.5, y = 0.5 with runSpeed 2 moves 3 left and 1 up per
                    // second.
                    Vector3 movimiento = (Vector3.right * x + Vector3.up* y) * runSpeed  * Time.deltaTime;
                    // Motion applies only in standing, Walk or WalkB.
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                    {
                        transform.position = transform.position + movimiento;
                    }
                }
                
                break;

            case 2:



                // Walks at 3 units per second toward 2 units on the player's near side at the
                // player's ground y.
                float step2 = 3f * Time.deltaTime;

                // Clears any Launch trigger still pending, so a throw is not played during the
                // approach.
                animPlayer.ResetTrigger("Launch");

                if (punchit == false)
                {
                    Vector3 nextPosition2;

                    if (player.transform.position.x > transform.position.x)
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), step2);




                        // MoveTowards returns the exact target once within one step; until then
                        // timeNextAction stays 0 for the kick branch.
                        if (nextPosition2 != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            walk = true;
                            timeNextAction = 0;
                        animPlayer.SetBool("Backwards", false);
                        }
                        else
                        {
                            walk = false;
                            punchit = true;
                            timeNextAction = 0;
                        }
                        // The approach moves only in the standing or Walk Animator states.
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                        {
                            transform.position = nextPosition2;
                        }
                    }
                    else
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), step2);



                        if (nextPosition2 != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            walk = true;
                            timeNextAction = 0;
                        animPlayer.SetBool("Backwards", false);
                        }
                        else
                        {
                            walk = false;
                            punchit = true;
                            timeNextAction = 0;
                        }
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                        {
                            transform.position = nextPosition2;
                        }
                    }
                }
                else
                {
                    if (timeNextAction == 0)
                    {
                        // Triggered once, on the only kick frame where the count is 0.
                        animPlayer.SetTrigger("Kick");
                    }

                    timeNextAction += Time.deltaTime;
                    // After 1.2 s, state 1 resumes with stanby true; the reroll flips it, so
                    // walking starts at once and the 8 s count restarts.
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1;
                        punchit = false;
                        timeNextAction = 0;
                        cambiarComportamiento = 0;
                        stanby = true;
                    }
                }

                // A fall aborts the approach with 4 of 8 s counted and a 2 s rest before the next
                // leg.
                if (controlEnemigo.fall)
                {
                    comportamiento = 1;
                    cambiarComportamiento = tiempoCambioComportamiento / 2;
                    timeNextAction = 2;
                    punchit = false;
                    stanby = true;
                    UnityEngine.Debug.Log("CAYENDO");
                }

                break;
        }
    }
    public void GenerarMolotov()
    {

        // Spawned with no rotation and parented under the LevelController-tagged object, keeping
        // its world position.
        var cloner = Instantiate(ObjetoLanzable, PuntoDeOrigen.transform.position, Quaternion.identity);
        cloner.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;


    }
}
