/*
 * Controls an enemy with a two-state machine that is stepped every frame. State 1 wanders near the
 * player in alternating rest and walk legs. After eight seconds of wandering, Update always moves
 * to state 2. State 2 walks at a slower pace to a point two units beside the player at the
 * player's ground height, punches, and goes back to state 1. The fields x, y, stanby,
 * timeNextAction and punchit keep progress between frames, and only the Walk flag is sent to the
 * Animator.
 */
using UnityEngine;
using System;

public class Pandillero_Green_IA : MonoBehaviour
{
    /// <summary>
    /// 1 wanders, 2 approaches and punches; any other value leaves the enemy idle and uncounted.
    /// </summary>
    public int comportamiento;
    public GameObject controlador;
    /// <summary>
    /// Set by both states and written to the Animator's Walk bool after every step.
    /// </summary>
    public bool walk;
    public float limiteSuperiorEscenario, limiteInferiorEscenario;

    private float cambiarComportamiento;
    /// <summary>
    /// Seconds of wandering before each approach, counted only in state 1.
    /// </summary>
    private float tiempoCambioComportamiento = 8f;//Este valor es parametro
    

    public float runSpeed= 2f;

    public float minTimeDaño = 1, maxTimeDaño = 3;


    private Animator animPlayer;
    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    private float siguienteGolpe, esperaMovimiento, timeNextAction;
    /// <summary>
    /// stanby marks a resting leg; punchit marks that the approach target was reached.
    /// </summary>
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
        // Stepping before the timer counts a return to state 1 in the same frame.
        MaquinaDeEstados();




        if (comportamiento == 1) //Atacando
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento += Time.deltaTime;
            }
            else
            {
                // Always switches to the approach; the counter is reset later by the punch or a
                // fall.
                comportamiento = 2;
        }
        }

        // Forces Walk false on the Animator during a fall, whatever the step set.
        if (controlEnemigo.fall)
        {
            walk = false;
        }

        animPlayer.SetBool("Walk",walk);
    }

    private void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
           
            case 1://stay
                // en caso de que llegue a 0 cambio de accion



                if (timeNextAction <= 0)
                {
                    // Each new leg clears pending Fall and Danno triggers.
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    // Legs last 2 to 4 s; stanby flips each time, alternating rest and walk.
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

                        // Values in (-0.3, 0.3) gain 0.8, e.g. 0.1 becomes 0.9, so x is never 0
                        // and neither axis is near still.
                        if (x > -0.3F && x < 0.3F)
                            x = x + 0.8f;

                        if (y > -0.3F && y < 0.3F)
                            y = y + 0.8f;


                        // Reverses y at a vertical bound, and x when more than 5 units from the
                        // player, if it points further out.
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
                    // Runs in rests and walks alike; the next leg starts once it is at or below 0.
                    timeNextAction -= Time.deltaTime;

                // A bound hit while walking zeroes y and ends the leg; the next reroll then starts
                // a rest.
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

                    // Backwards is set when moving horizontally away from the player; with x never
                    // 0, one branch always applies.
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

                    // Unnormalized: x = 2, y = 1 with runSpeed 2 moves 4 right and 2 up per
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

                // Approaches at 3 units per second toward 2 units on the player's near side at the
                // player's ground y, walking rather than running.
                float step2 = 3f * Time.deltaTime;
                if (punchit == false)
                {
                    Vector3 nextPosition2;
                   
                    if (player.transform.position.x > transform.position.x)
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), step2);
                       
                        
                        // Until the target is reached, timeNextAction is held at 0 so the punch
                        // branch starts at exactly 0.
                        if (nextPosition2 != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            walk = true;
                            timeNextAction = 0;
                        animPlayer.SetBool("Backwards", false);
                        }
                        else
                        {
                            // punchit takes effect next frame; this frame still applies the final
                            // step.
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
                    
                        // Punch is triggered on the first punch frame only, the one frame where
                        // the count is still 0.
                        if (timeNextAction == 0)
                        {
                            animPlayer.SetTrigger("Punch");
                        }

                
                        timeNextAction += Time.deltaTime;

                        // After 1.2 s, state 1 resumes with stanby true; the reroll flips it, so
                        // walking starts immediately, and the 8 s count restarts.
                        if (timeNextAction > 1.2f)
                        {
                            comportamiento = 1;
                            punchit = false;
                            timeNextAction = 0;
                            cambiarComportamiento = 0;
                            stanby = true;
                        }
                }

                // A fall aborts the approach with 4 of 8 s already counted and a 2 s rest; walk is
                // cleared by Update.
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

}
