/*
 * Drives an enemy with an integer state machine that is stepped every frame. State 1 wanders near
 * the player in alternating rest and walk legs. State 2 runs to a point two units beside the
 * player at the player's ground height and punches. State 0 slides vertically onto that ground
 * line and triggers a throw, then holds in the idle state 3. Update steps the current state first,
 * then times state 1 and, after tiempoCambioComportamiento seconds, picks state 2 or 0 at random.
 * The fields x, y, stanby, timeNextAction and punchit carry progress between frames.
 */
using UnityEngine;
using System;

public class Ninja_Red_IA : MonoBehaviour
{
    /// <summary>
    /// 0 aligns and throws, 1 wanders, 2 rushes and punches, 3 holds still; any other value makes
    /// both the switch and the state-1 timer do nothing.
    /// </summary>
    public int comportamiento;
    public GameObject controlador;
    public bool walk, run;
    /// <summary>
    /// World y bounds for wandering: at a bound, a vertical direction pointing further out is
    /// reversed when a leg is chosen and zeroed while walking.
    /// </summary>
    public float limiteSuperiorEscenario, limiteInferiorEscenario;

    /// <summary>
    /// Seconds counted in state 1 toward tiempoCambioComportamiento; reset to 0 after a punch or on
    /// reaching the throw line, and set to half the limit after a fall.
    /// </summary>
    private float cambiarComportamiento;
    public GameObject ObjetoLanzable, PuntoDeOrigen,CutSound;

    private Animator animPlayer;
    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    public float runSpeed = 2f;
    public float minTimeDaño = 1, maxTimeDaño = 3;

    private float tiempoCambioComportamiento = 4.5f,//Este valor es parametro

    siguienteGolpe, esperaMovimiento, timeNextAction;
    /// <summary>
    /// stanby true means the current wander leg is a rest with no movement; punchit true means
    /// state 2 reached its target and is playing the punch.
    /// </summary>
    private bool stanby,punchit;
    private float x, y;

    ControladorEnemigo controlEnemigo;
    /// <summary>
    /// controlador must be assigned, since its ControlNivel is fetched here; the player is found by
    /// the Player tag and must carry PlayerControl, which the states read every frame.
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
        // Stepping before the timer lets a return to state 1 made this frame start counting in the
        // same frame.
        MaquinaDeEstados();




        if (comportamiento == 1) //Atacando
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento += Time.deltaTime;
            }
            else
            {
                // realiza la accion según la probabilidad

                if (UnityEngine.Random.Range(0f, 0.99f) < 0.49f)
                {
                    // Range(0, 0.99) falls below 0.49 with probability 0.49/0.99, about 49.5%, so
                    // the rush is chosen slightly less often than state 0; the counter is not
                    // reset here.
                    comportamiento = 2;
                }
                else
                {
                    comportamiento = 0;
                }
            }
        }

        // Overrides whatever the state step set this frame, so Walk goes to the Animator as false
        // while falling.
        if (controlEnemigo.fall)
        {
            walk = false;
        }

        animPlayer.SetBool("Walk", walk);
        animPlayer.SetBool("Run", run);
    }

    private void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            case 0:
                
                // Vertical-only approach at 4 units per second toward the player's ground y,
                // keeping the current x and forcing z to 0.
                float step = 4 * Time.deltaTime;
                Vector3 nextPosition = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, player.GetComponent<PlayerControl>().ground, 0), step);

                walk = true;

                // MoveTowards returns the target itself once it is within one step, so this fires
                // on the last step, even if the Animator state blocks the move below.
                if (nextPosition == new Vector3(transform.position.x, player.GetComponent<PlayerControl>().ground, 0))
                {
                    Debug.Log("Tu Y = "+transform.position.y+" Su Y = " +player.GetComponent<PlayerControl>().ground);
                    // Entering state 3 stops all movement. Only
                    // cambiarComportamientoAuno sets the state back to 1.
                    animPlayer.SetTrigger("Kunai");
                    // With stanby false and timeNextAction 0, state 1's first frame flips stanby
                    // to true, so the enemy rests first; the reset counter makes the next choice
                    // wait a full 4.5 s.
                    stanby = false;
                    timeNextAction = 0;

                    cambiarComportamiento = 0f;
                    comportamiento = 3;
                }
                // Position changes only in the standing, Walk or WalkB Animator states, so other
                // animations freeze motion without changing the state.
                if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                {
                    transform.position = nextPosition;
                }
                
                break;

            case 1://stay
                // en caso de que llegue a 0 cambio de accion



                if (timeNextAction <= 0)
                {
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    // Each leg lasts 1.8 to 3 s, and stanby flips every leg, so legs alternate
                    // between resting and walking.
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

                    // Components inside (-0.3, 0.3) are raised by 0.8: x = -0.1 becomes 0.7 and
                    // 0.25 becomes 1.05. Neither axis is left near 0, and x can never be exactly
                    // 0.
                    if (x > -0.3F && x < 0.3F)
                        x = x + 0.8f;

                    if (y > -0.3F && y < 0.3F)
                        y = y + 0.8f;


                    if (transform.position.y <= limiteInferiorEscenario && y < 0)
                    {
                        y = -y;
                    }

                    if (transform.position.y >= limiteSuperiorEscenario && y > 0)
                    {
                        y = -y;
                    }

                    // Reverses x when already more than 5 units left or right of the player and
                    // heading further away.
                    if (transform.position.x < player.transform.position.x - 5 && x < 0)
                    {
                        x = -x;
                    }

                    if (transform.position.x > player.transform.position.x + 5 && x > 0)
                    {
                        x = -x;
                    }

                }
                timeNextAction -= Time.deltaTime;

                // While walking, reaching a vertical bound zeroes y and ends the leg; the next
                // frame's reroll flips stanby, so a rest follows.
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

                    // Backwards is true when the horizontal motion points away from the player;
                    // since x is never 0, one of the two branches always applies.
                    if (x < 0f)
                    {
                        //si se esta movimiendo en x negativo en el ataque, y el jugador esta adelante, que camine hacia atras
                        if (player.transform.position.x > transform.position.x)
                            animPlayer.SetBool("Backwards", true);
                        else
                            animPlayer.SetBool("Backwards", false);
                    }
                    if (x > 0f)
                    {
                        //si se esta movimiendo en x positivo en el ataque, y el jugador esta adelante, que camine hacia atras
                        if (player.transform.position.x < transform.position.x)
                            animPlayer.SetBool("Backwards", true);
                        else
                            animPlayer.SetBool("Backwards", false);
                    }

                    // Not normalized: x = 1.5, y = -0.5 with runSpeed 2 moves 3 right and 1 down
                    // per second.
                    Vector3 movimiento = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                    {
                        transform.position = transform.position + movimiento;
                    }
                }

                break;

            case 2:


                // Rushes at 9 units per second toward a point 2 units on the player's near side at
                // the player's ground y.
                float step2 = 9f * Time.deltaTime;
                walk = false;
                if (punchit == false)
                {
                    Vector3 nextPosition2;


                if (player.transform.position.x > transform.position.x)
                    {
                        nextPosition2 = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), step2);




                        // timeNextAction is held at 0 during the rush, so it is exactly 0 on the
                        // first frame of the punch branch.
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
                    if (timeNextAction == 0)
                    {
                        // Fires once, because timeNextAction is 0 only on the first punch frame.
                        animPlayer.SetTrigger("Punch");
                    }
            
                    timeNextAction += Time.deltaTime;
              
                    // After 1.2 s, state 1 resumes with stanby true; the reroll there flips it to
                    // false, so walking starts at once.
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1;
                        punchit = false;
                        timeNextAction = 0;
                        cambiarComportamiento = 0;
                        stanby = true;
                    }
                }

                // A fall aborts the rush. The timer restarts at half, 2.25 of 4.5 s, and the 2 s
                // countdown with stanby true gives a 2 s rest before the next leg.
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
                
            // Nothing moves and Update's timer is idle until comportamiento is set again.
            case 3:  break;
        }
    }


    /// <summary>
    /// Este método sirve de evento para Generar los objetos instanciados
    /// </summary>
    public void GenerarKunai()
    {

        // Spawned with no rotation at PuntoDeOrigen and parented under the object tagged
        // LevelController, keeping its world position.
        var cloner = Instantiate(ObjetoLanzable, PuntoDeOrigen.transform.position, Quaternion.identity);
        cloner.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
    }

    public void GenerarSonidoCorte()
    {
        GameObject cloner = Instantiate(CutSound, transform.position, Quaternion.identity);
        cloner.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
        
    }

    /// <summary>
    /// The only code that leaves state 3.
    /// </summary>
    public void cambiarComportamientoAuno()
    {
        // After state 0 ended in state 3, this resumes wandering with a rest leg and a full wait
        // before the next attack choice.
        comportamiento = 1;
    }
}
