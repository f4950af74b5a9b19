/*
 * Runs an enemy as a two-state machine that is stepped every frame. In state 1 it wanders near the
 * player in alternating rest and walk legs. After tiempoCambioComportamiento seconds in state 1,
 * Update always switches to state 2. State 2 runs to a point two units beside the player at the
 * player's ground height, punches, and returns to state 1. The fields x, y, stanby, timeNextAction
 * and punchit carry progress between frames, and the Walk and Run flags are pushed to the Animator
 * after each step.
 */
using UnityEngine;
using System;

public class Ninja_White_IA : MonoBehaviour
{
    /// <summary>
    /// Only 1 (wander) and 2 (rush and punch) have behavior; any other value leaves the enemy idle,
    /// and the timer is not counted.
    /// </summary>
    public int comportamiento;
    public GameObject controlador;
    public bool walk,run;
    /// <summary>
    /// World y bounds: directions pointing further out are reversed when a leg is chosen and zeroed
    /// while walking.
    /// </summary>
    public float limiteSuperiorEscenario, limiteInferiorEscenario;

     /// <summary>
     /// Seconds spent in state 1; reset to 0 after a punch and set to half the limit after a fall.
     /// </summary>
     private float cambiarComportamiento;
    private float tiempoCambioComportamiento = 4.5f;//Este valor es parametro
    

    public float runSpeed= 2f;

    public float minTimeDaño = 1, maxTimeDaño = 3;


    private Animator animPlayer;
    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    private float siguienteGolpe, esperaMovimiento,timeNextAction;
    /// <summary>
    /// stanby marks a resting leg with no motion; punchit marks that the rush target was reached
    /// and the punch is running.
    /// </summary>
    private bool stanby,punchit;
    private float x, y;
    public GameObject CutSound;

    ControladorEnemigo controlEnemigo;
    /// <summary>
    /// controlador must be assigned for the ControlNivel lookup; the object tagged Player must
    /// carry PlayerControl, which state 2 reads every frame.
    /// </summary>
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        cNivel = controlador.GetComponent<ControlNivel>();
        siguienteGolpe = UnityEngine.Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = UnityEngine.Random.Range(1, 1.4f);
        controlEnemigo = GetComponent<ControladorEnemigo>();
    }


    void Update()
    {
        // Stepping first lets a return to state 1 made this frame be counted in the same frame.
        MaquinaDeEstados();


        if (comportamiento == 1) //Atacando
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento += Time.deltaTime;
            }
            else
            {
                // The choice is not random here: every 4.5 s of wandering leads to a rush, and the
                // counter is reset only when the punch or a fall ends it.
                comportamiento = 2;
            }
        }

        // Overrides what the step set, so Walk goes to the Animator as false during a fall.
        if (controlEnemigo.fall)
        {
            walk = false;
        }

        animPlayer.SetBool("Walk",walk);
        animPlayer.SetBool("Run", run);
    }

    private void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            
            case 1://stay
                // en caso de que llegue a 0 cambio de accion
                if (timeNextAction <= 0)
                {
                    // Clears pending Fall and Danno triggers at the start of each leg.
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    // Legs last 1.8 to 3 s and alternate between resting and walking as stanby
                    // flips.
                    timeNextAction = UnityEngine.Random.Range(1.8f, 3f);
                    stanby = !stanby;
                    walk = !stanby;
                    x = UnityEngine.Random.Range(-2f, 2f);
                    y = UnityEngine.Random.Range(-2f, 2f);


                    // Rerolls y in a narrower range until it differs from x.
                    while (x == y)
                    {
                        y = UnityEngine.Random.Range(-1.5f, 1.5f);
                    }

                    // Values in (-0.3, 0.3) gain 0.8, e.g. -0.2 becomes 0.6, so neither axis is
                    // near 0 and x is never 0.
                    if (x > -0.3F && x < 0.3F)
                        x = x + 0.8f;

                    if (y > -0.3F && y < 0.3F)
                        y = y + 0.8f;


                    // Reverses y at a vertical bound and x beyond 5 units from the player, when
                    // the direction points further out.
                    if (transform.position.y <= limiteInferiorEscenario && y<0)
                    {
                        y = -y;
                    }

                    if (transform.position.y >= limiteSuperiorEscenario && y >0)
                    {
                        y = -y;
                    }

                    if (transform.position.x < player.transform.position.x -5 && x <0)
                    {
                        x = -x;
                    }

                    if(transform.position.x >  player.transform.position.x + 5 && x > 0)
                    {
                        x = -x;
                    }

                }
                        // Counts down during rests and walks alike; a new leg starts once it
                        // reaches 0.
                        timeNextAction -= Time.deltaTime;

                        // Hitting a bound while walking zeroes y and ends the leg, so the next
                        // frame flips into a rest.
                        if (stanby == false)
                        {
                             if (transform.position.y <= limiteInferiorEscenario && y< 0)  // y<0 evitar rebote contrario
                            {
                                y = 0;
                                timeNextAction = 0;
                            }

                            if (transform.position.y >= limiteSuperiorEscenario && y>0)
                            {
                                y = 0;
                                timeNextAction = 0;
                            }
                                
                            // Backwards means moving away from the player; x is never 0, so one
                            // branch always sets it.
                            if(x <0f)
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

                            // Unnormalized velocity: x = -1, y = 2 with runSpeed 2 moves 2 left
                            // and 4 up per second.
                            Vector3 movimiento = (Vector3.right * x + Vector3.up* y) * runSpeed  * Time.deltaTime;
                            // Motion is applied only in the standing, Walk or WalkB Animator
                            // states.
                            if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                            {
                                transform.position = transform.position + movimiento;
                            }
                        }
                
                break;

            case 2:

                // Runs at 9 units per second toward 2 units on the player's near side at the
                // player's ground y.
                float step2 = 9f * Time.deltaTime; 
                walk = false;
                if (punchit == false)
                {
                    Vector3 nextPosition2;

                    
                    if (player.transform.position.x > transform.position.x)
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), step2);
                        
                        
                        
                        // MoveTowards returns the exact target once within one step; until then
                        // timeNextAction is kept at 0 for the punch branch.
                        if (nextPosition2 != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;
                            timeNextAction = 0;
                        animPlayer.SetBool("Backwards", false);
                        }
                        else
                        {
                            run = false;
                            punchit = true;
                            timeNextAction = 0;
                        }
                        // The rush moves only in standing, Walk or Run, not WalkB.
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                        {
                            transform.position = nextPosition2;
                        }
                    }
                    else
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), step2);



                        if (nextPosition2 != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;
                            timeNextAction = 0;
                        animPlayer.SetBool("Backwards", false);
                        }
                        else
                        {
                            run = false;
                            punchit = true;
                            timeNextAction = 0;
                        }
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                        {
                            transform.position = nextPosition2;
                        }
                    }
                }
                else
                {
                    // Only the first punch frame sees 0, so Punch is triggered once.
                    if (timeNextAction == 0){
                        animPlayer.SetTrigger("Punch");

                    }
                    

                    timeNextAction += Time.deltaTime;

                    // After 1.2 s, state 1 resumes with stanby true; its reroll flips to walking
                    // at once, and the 4.5 s count restarts.
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1; 
                        punchit = false;
                        timeNextAction = 0;
                        cambiarComportamiento = 0;
                        stanby = true;
                    }
                }

                // A fall aborts the rush: 2.25 s of the timer counts as spent, and stanby true
                // with 2 s left gives a 2 s rest.
                if (controlEnemigo.fall)
                {
                    comportamiento = 1;
                    cambiarComportamiento = tiempoCambioComportamiento / 2;
                    timeNextAction = 2;
                    punchit = false;
                    stanby = true;
                    run = false;
                    UnityEngine.Debug.Log("CAYENDO");
                }

                break;
        }
    }

    public void GenerarSonidoCorte()
    {
        // Spawns the cut sound at this enemy's position with no parent.
        Instantiate(CutSound, transform.position, Quaternion.identity);
    }
}
