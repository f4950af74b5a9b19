/*
 * Runs a melee enemy from Update with two modes in comportamiento. Mode 1 wanders in random short
 * moves and pauses; mode 2 walks to a spot 2 units beside the player on the player's lane and
 * throws a random attack. After 0.7 seconds of wandering Update switches to 2, the attack returns
 * to 1 after 1.2 seconds, and a fall reported by ControladorEnemigo cuts an approach short.
 * timeNextAction is shared: it counts down between wander picks and counts up as the attack timer.
 * Position only changes while the Animator's base layer is in a standing or walking state, so
 * attack and hit animations hold the body still.
 */
using UnityEngine;

public class Soldier_Fight_IA : MonoBehaviour {

    /// <summary>
    /// Time spent wandering; reaching tiempoCambioComportamiento switches to the approach.
    /// </summary>
    private float cambiarComportamiento;    

    public int comportamiento;

    public GameObject controlador;

    /// <summary>
    /// World y bounds for wandering; moves that would leave them are turned back or stopped.
    /// </summary>
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;

    //Animation properties
    private Animator animPlayer;

    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    private float siguienteGolpe;
    public float runSpeed = 2f;
    public float minTimeDaño = 1f;
    public float maxTimeDaño = 3f;
    public bool walk;
    private float tiempoCambioComportamiento = 0.7f;

    private float esperaMovimiento;
    private float timeNextAction;
    /// <summary>
    /// Wander phase flag: true stands still, false walks. It flips at each new pick.
    /// </summary>
    private bool stanby;
    private bool punchit;

    private float x;
    private float y;

    private ControladorEnemigo controlEnemigo;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = this.gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        cNivel = controlador.GetComponent<ControlNivel>();
        siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = Random.Range(0.4f, 0.8f);
        controlEnemigo = GetComponent<ControladorEnemigo>();
    }

    // Update is called once per frame
    void Update()
    {

        // The state machine runs before the mode timer, so a switch to 2 made below takes effect
        // on the next frame.
        MaquinaDeEstados();
        if (comportamiento == 1)
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento = cambiarComportamiento + Time.deltaTime;
            }
            else
            {
                comportamiento = 2;
            }

        }
        // A fall always stops the walk animation, overriding whatever the state machine set.
        if(controlEnemigo.fall){
            walk = false;
        }
        animPlayer.SetBool("Walk", walk);
    }
    void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            case 1:
                // A new pick happens when the countdown runs out. It gets a random 0.5 to 1.1 s
                // duration, flips the stand/walk phase and clears leftover Fall and Danno
                // triggers.
                if (timeNextAction <= 0)
                {
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    timeNextAction = Random.Range(0.5f, 1.1f);
                    stanby = !stanby;
                    walk = !stanby;
                    // Components start in the range -2 to 2; y is rerolled between -1.5 and 1.5
                    // while it equals x.
                    x = Random.Range(-2f, 2f);
                    y = Random.Range(-2f, 2f);
                    while (x == y)
                    {
                        y = Random.Range(-1.5f, 1.5f);
                    }
                    // After this shift no component lies inside (-0.3, 0.3): 0.1 becomes 0.9 and
                    // -0.2 becomes 0.6.
                    if (x > -0.3 && x < 0.3)
                    {
                        x += 0.8f;
                    }
                    if (y > -0.3 && y < 0.3)
                    {
                        y += 0.8f;
                    }
                    // At or past a scene bound, the vertical part is reflected inward. More than 5
                    // units from the player, the horizontal part is turned back toward them.
                    if (transform.position.y <= limiteInferiorEscenario && y < 0f) {
                        y = -y;
                    }
                    if (transform.position.y >= limiteSuperiorEscenario && y > 0f) {
                        y = -y;
                    }
                    if(transform.position.x < player.transform.position.x - 5f && x < 0f){
                    x = -x;
                    }
                    if(transform.position.x > player.transform.position.x + 5f && x > 0f){
                    x = -x;   
                    }
                }
                timeNextAction -= Time.deltaTime;
                if (!stanby)
                {
                    // While walking, reaching a bound while still moving outward stops vertical
                    // motion and zeroes the countdown, forcing a new pick on the next frame.
                    if (transform.position.y <= limiteInferiorEscenario && y < 0f) {
                        y = 0f;
                        timeNextAction = 0f;
                    }
                    if (transform.position.y >= limiteSuperiorEscenario && y > 0f) {
                        y = 0f;
                        timeNextAction = 0f;
                    }
                    // Backwards is set when the move leads away from the player, for either sign
                    // of x.
                    if (x < 0)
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
                    
                                if (x > 0)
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
                                // At runSpeed 2 with x = 1.5, the body covers 3 units per second
                                // horizontally.
                                Vector3 movimiento = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
                                if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")){
                                    transform.position = transform.position + movimiento;
                                }

                }
                break;
            case 2:
                // Approaches at 3 units per second toward 2 units on the player's near side, at
                // the player's lane height. Arrival is MoveTowards returning the exact target.
                float velocity = 3f * Time.deltaTime;

                if (!punchit)
                {
                    if (player.transform.position.x > transform.position.x)
                    {
                        Vector3 movimientos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), velocity);
                            if (movimientos != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                            {
                                walk = true;
                            // timeNextAction stays 0 throughout the approach so the attack fires
                            // on the first frame after arrival.
                            timeNextAction = 0f;
                            animPlayer.SetBool("Backwards", false);
                        }
                        else
                            {
                                walk = false;
                                punchit = true;
                                timeNextAction = 0f;
                            }
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
                            transform.position = movimientos;
                        }
                        
                    }
                    else
                    {
                        Vector3 movimientos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), velocity);
                            if (movimientos != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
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
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
                            transform.position = movimientos;
                        }
                    }
                }
                else
                {
                    // This is exactly 0 only on the first attack frame, so one attack is chosen.
                    // Below 0.3 gives Kick, above 0.3 and below 0.7 gives Punch, and anything
                    // else, including exactly 0.3, gives Punch2.
                    if (timeNextAction == 0f)
                    {
                        float number = Random.value;
                        if (number < 0.3){
                            animPlayer.SetTrigger("Kick");
                        }else if(number > 0.3 && number < 0.7){
                            animPlayer.SetTrigger("Punch");
                        }else{
                            animPlayer.SetTrigger("Punch2");
                        }
                    }
                    timeNextAction = timeNextAction + Time.deltaTime;
                    // After 1.2 seconds the soldier goes back to wandering with a fresh 0.7 s
                    // timer. Because stanby is true, the first new pick flips it to walking.
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1;
                        punchit = false;
                        timeNextAction = 0f;
                        cambiarComportamiento = 0f;
                        stanby = true;
                    }

                }
                // A fall aborts the approach or attack. Wandering resumes with half the mode time
                // (0.35 s) left, and the soldier stands still through a 2 s countdown before its
                // first pick.
                if (controlEnemigo.fall){
                    comportamiento = 1;
                    cambiarComportamiento = tiempoCambioComportamiento / 2f;
                    timeNextAction = 2f;
                    punchit = false;
                    stanby = true;
                    Debug.Log("CAYENDO");
                }
                break;
        }
    }
}
