/*
 * Runs an enemy that switches between wandering near the player and walking up to the player to
 * punch. Each frame Update first runs MaquinaDeEstados and then advances the wander timer. After
 * tiempoCambioComportamiento seconds in state 1 (wander) it moves to state 2 (approach). In state
 * 2 the enemy walks to a point 2 units beside the player at the player's ground height and
 * triggers Punch. After 1.2 seconds, or at once if ControladorEnemigo reports a fall, it returns
 * to state 1. The Animator's Walk bool follows walk, which is forced false while falling.
 */
using UnityEngine;

public class Suit_Black_IA : MonoBehaviour {
    /// <summary>
    /// Seconds spent in state 1. Update compares it with tiempoCambioComportamiento, and state 2
    /// resets it on exit.
    /// </summary>
    float cambiarComportamiento;
    /// <summary>
    /// 1 = random wandering, 2 = approach and punch. Any other value makes MaquinaDeEstados do
    /// nothing and does not advance the timer.
    /// </summary>
    public int comportamiento;
    float tiempoCambioComportamiento = 8f;

    Animator animPlayer; //Animacion del player.
    GameObject player; //objeto del player.
    SpriteRenderer spriteRenderer;
    ControlNivel cNivel;
    public GameObject controlador;
    public bool walk;
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;

    float siguienteGolpe; //Tiempo de espera entre cada golpe
    public float runSpeed = 2; //Movimiento del personaje.
    float esperaMovimiento;
    public float minTimeDaño = 1;
    public float maxTimeDaño = 3;
    /// <summary>
    /// In state 1 this counts down to the next random choice. In state 2 it is reused to count up
    /// the time since the punch started.
    /// </summary>
    float timeNextAction;
    /// <summary>
    /// Toggled at each choice in state 1, so idle periods and walking periods alternate. It is set
    /// true on leaving state 2, so the next toggle makes the enemy walk.
    /// </summary>
    bool stanby;
    bool punchit;

    /// <summary>
    /// Direction of the current wander step in state 1, roughly in [-2, 2] on each axis before the
    /// adjustments below.
    /// </summary>
    float x, y;

    ControladorEnemigo controlEnemigo;

    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // controlador must be assigned in the inspector, because Start reads a component from it.
        cNivel = controlador.GetComponent<ControlNivel>();
        siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = Random.Range(0.4f, 0.8f);
        controlEnemigo = GetComponent<ControladorEnemigo>();
    }

    void Update() {
        // The state machine runs before the timer check, so a switch to state 2 takes effect on
        // the next frame.
        MaquinaDeEstados();
        if (comportamiento == 1) {
            // With an 8 second threshold at about 0.0167 s per frame, the switch takes about 480
            // frames.
            if(cambiarComportamiento < tiempoCambioComportamiento) {
                cambiarComportamiento += Time.deltaTime;
            }
            else {
                comportamiento = 2;
            }
        }
        // This runs after the state machine, so it overrides any walk value set during this frame.
        if (controlEnemigo.fall) {
            walk = false;
        }
        animPlayer.SetBool("Walk", walk);
    }

    void MaquinaDeEstados() {
        switch (comportamiento) {
            case (1): {//Voltear IA//
                    // A new random choice is made only when the countdown has run out, or when it
                    // was zeroed on reaching a limit or on leaving state 2.
                    if (timeNextAction <= 0) {
                        animPlayer.ResetTrigger("Fall");
                        animPlayer.ResetTrigger("Danno");
                        timeNextAction = Random.Range(2f, 4f);
                        stanby = !stanby;
                        walk = !stanby;
                        x = Random.Range(-2f, 2f);
                        y = Random.Range(-2f, 2f);

                        // y is redrawn from a narrower range only when it exactly equals x.
                        while (x == y) {
                            y = Random.Range(-1.5f, 1.5f);
                        }
                        // Values inside (-0.3, 0.3) are pushed into (0.5, 1.1); for example x =
                        // -0.1 becomes 0.7. Near-zero components therefore always become positive.
                        if (x > -0.3f && x < 0.3f) {
                            x += 0.8f;
                        }
                        if (y > -0.3f && y < 0.3f) {
                            y += 0.8f;
                        }
                        // At a vertical limit, a component heading further out is flipped so the
                        // enemy moves back inside.
                        if (this.transform.position.y <= limiteInferiorEscenario && y < 0) {
                            y *= -1;
                        }
                        if (this.transform.position.y >= limiteSuperiorEscenario && y > 0) {
                            y *= -1;
                        }
                        // A horizontal component heading more than 5 units away from the player is
                        // flipped, keeping the enemy in a 10-unit band around the player.
                        if (this.transform.position.x < player.transform.position.x - 5 && x < 0) {
                            x *= -1;
                        }
                        if (this.transform.position.x > player.transform.position.x + 5 && x > 0) {
                            x *= -1;
                        }
                    }
                    timeNextAction -= Time.deltaTime;
                    if (!stanby) {
                        // If a limit is reached mid-walk, y is zeroed and the countdown cleared.
                        // The next frame then makes a new choice, which toggles the enemy to idle.
                        if (this.transform.position.y <= limiteInferiorEscenario && y < 0) {
                            y = 0;
                            timeNextAction = 0;
                        }
                        if (this.transform.position.y >= limiteSuperiorEscenario && y > 0) {
                            y = 0;
                            timeNextAction = 0;
                        }
                        // Backwards is true when the enemy moves away from the player, for example
                        // x < 0 with the player to its right.
                        if (x < 0) {
                            if (player.transform.position.x > this.transform.position.x) {
                                animPlayer.SetBool("Backwards", true);
                            }
                            else {
                                animPlayer.SetBool("Backwards", false);
                            }
                        }
                        if (x > 0) {
                            if (player.transform.position.x < this.transform.position.x) {
                                animPlayer.SetBool("Backwards", true);
                            }
                            else {
                                animPlayer.SetBool("Backwards", false);
                            }
                        }
                        Vector3 direccion = Vector3.right * (x) + Vector3.up * (y);
                        Vector3 Trayecto = direccion * runSpeed * Time.deltaTime;
                        // Position changes only in the standing, Walk or WalkB states of layer 0,
                        // so hit or attack animations freeze movement.
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")
                            || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")) {
                            transform.position += Trayecto;
                        }
                    }


                break;
            }
            case (2): {
                    // Approach speed is 5 units per second.
                    float singleStep = 5 * Time.deltaTime;
                    if (!punchit) {
                        Vector3 nextPosition;
                        if (player.transform.position.x > this.transform.position.x) {
                            // The target is 2 units to the player's left when the player is to the
                            // right, at the player's ground y and z = 0.
                            nextPosition = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), singleStep);
                            // MoveTowards returns exactly the target once it is within singleStep,
                            // so equality marks arrival and starts the punch.
                            if (nextPosition != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0)) {
                                walk = true;
                                timeNextAction = 0;
                                animPlayer.SetBool("Backwards", false);
                            }
                            else {
                                walk = false;
                                punchit = true;
                                timeNextAction = 0;
                            }
                            
                            // Unlike state 1, WalkB is not accepted here, so the approach halts in
                            // that animation state.
                            if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")) {
                                transform.position = nextPosition;
                            }
                        }
                        else {
                            nextPosition = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), singleStep);
                            if (nextPosition != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0)) {
                                walk = true;
                                timeNextAction = 0;
                                animPlayer.SetBool("Backwards", false);
                            }
                            else {
                                walk = false;
                                punchit = true;
                                timeNextAction = 0;
                            }
                            if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")) {
                                transform.position = nextPosition;
                            }
                        }
                    }
                    else {
                        // timeNextAction was set to exactly 0 on arrival, so Punch is triggered
                        // only on the first frame of the attack phase.
                        if(timeNextAction == 0) {
                            animPlayer.SetTrigger("Punch");
                        }
                            timeNextAction += Time.deltaTime;
                        // After 1.2 seconds the enemy returns to state 1. Because stanby is true
                        // and the countdown is zero, it starts walking on the next frame.
                        if(timeNextAction > 1.2f) {
                            comportamiento = 1;
                            punchit = false;
                            timeNextAction = 0;
                            cambiarComportamiento = 0;
                            stanby = true;
                        }
                    }

                    // On a fall the wander timer starts at half the threshold (4 of 8 s), so state
                    // 2 resumes 4 seconds later. timeNextAction = 2 with stanby true keeps the
                    // enemy idle for 2 seconds first.
                    if (controlEnemigo.fall) {
                        comportamiento = 1;
                        cambiarComportamiento = tiempoCambioComportamiento / 2;
                        timeNextAction = 2;
                        punchit = false;
                        stanby = true;
                    }
                    break;
            }
        }
    }
}
