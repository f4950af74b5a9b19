/*
 * Runs an enemy with three behaviours selected by comportamiento. State 0 keeps the enemy beside
 * the player on the side given by direccion and attacks at random intervals. State 1 wanders
 * randomly near the player. State 2 walks to a point 2 units beside the player and punches. Update
 * moves state 1 to state 2 after 8 seconds, and state 2 returns to state 1 after its punch.
 * Nothing in the class enters state 0, so it runs only when comportamiento holds 0. CompareVector
 * decides whether the enemy is already inside the attack band that state 0 moves it toward.
 */
using UnityEngine;

public class Suit_Purple_IA : MonoBehaviour {
    public GameObject controlador;
    Animator animPlayer; //Animacion del player.
    GameObject player; //objeto del player.
    SpriteRenderer spriteRenderer;
    ControlNivel cNivel;
    public bool walk;
    /// <summary>
    /// Side used by state 0 and CompareVector: 1 keeps the enemy to the player's right, 2 to the
    /// left. Any other value never counts as in position.
    /// </summary>
    public int direccion;
    /// <summary>
    /// 0 = hold position and attack, 1 = random wandering, 2 = approach and punch.
    /// </summary>
    public int comportamiento;
    /// <summary>
    /// Seconds spent in state 1. It is compared with a fixed 8 seconds in Update.
    /// </summary>
    float cambiarComportamiento;
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;

    /// <summary>
    /// Result of CompareVector in state 0: true when the enemy is inside the attack band.
    /// </summary>
    bool enPosicion; //Para comparar posicion de player y enemigo.
    /// <summary>
    /// Countdown in state 0 to the next kick or punch attempt, redrawn in [minTimeDaño,
    /// maxTimeDaño] each time it runs out.
    /// </summary>
    float siguienteGolpe; //Tiempo de espera entre cada golpe
    public float runSpeed = 2; //Movimiento
    /// <summary>
    /// Time in state 0 that the enemy has spent out of position. It is reset only once the enemy is
    /// back in position.
    /// </summary>
    float movimientopermitido;
    /// <summary>
    /// Delay of 0.4 to 0.8 seconds, drawn once in Start. An out-of-position enemy waits this long
    /// before following the player.
    /// </summary>
    float esperaMovimiento;
    public float minTimeDaño = 1;
    public float maxTimeDaño = 3;
    float x, y;
    /// <summary>
    /// In state 1 this counts down to the next random choice. In state 2 it counts up the time
    /// since the punch started.
    /// </summary>
    float timeNextAction;
    /// <summary>
    /// Toggled at each choice in state 1 so idle and walking periods alternate.
    /// </summary>
    bool stanby;
    bool punchit;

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

    private void Update() {
        // The state machine runs first, so a switch to state 2 takes effect on the next frame.
        MaquinaDeEstados();
        if(comportamiento == 1) {
            if(cambiarComportamiento < 8) {
                cambiarComportamiento += Time.deltaTime;
            }
            else {
                comportamiento = 2;
            }
        }
        // This runs after the state machine, so a fall overrides any walk value set this frame.
        if (controlEnemigo.fall) {
            walk = false;
        }
        animPlayer.SetBool("Walk", walk);
	}

    void MaquinaDeEstados() {
        switch (comportamiento) {
            case 0: {
                    // The attack countdown keeps running while the enemy is moving.
                    if (siguienteGolpe > 0) {
                        siguienteGolpe -= Time.deltaTime; //Próximo golpe.
                    }
                    else {
                        siguienteGolpe = siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
                        // An attack fires only if the animator is in standing when the countdown
                        // expires. Otherwise this attempt is skipped and a new interval starts.
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing")) {
                            float azar = Random.value;
                            // Random.value is in [0, 1], so Kick and Punch are about equally
                            // likely.
                            if (azar < 0.5) {
                                animPlayer.SetTrigger("Kick");
                            }
                            else {
                                animPlayer.SetTrigger("Punch");
                            }
                        }
                    }
                    // The target uses the player's ground value as its y rather than the player's
                    // transform y.
                    enPosicion = CompareVector(this.gameObject.transform.position, new Vector3(player.transform.position.x, player.GetComponent<PlayerControl>().ground, player.transform.position.z), direccion); //movimiento
                    if (!enPosicion) {
                        movimientopermitido += Time.deltaTime; //movimiento
                        // Following starts only after esperaMovimiento seconds out of position.
                        // For example, with a 0.6 s delay, a player who steps away for 0.4 s and
                        // comes back does not make the enemy move.
                        if (movimientopermitido > esperaMovimiento) {
                            walk = true;
                            animPlayer.ResetTrigger("Fall");
                            animPlayer.SetBool("Backwards", false);
                        }
                        else {
                            walk = false;
                        }
                    }
                    else {
                        walk = false;
                        movimientopermitido = 0; //movimiento.
                    }
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")) {
                        if (walk) {
                            // x stays 0 when the enemy is already inside the horizontal band, so
                            // only vertical correction happens then. With any direccion other than
                            // 1 or 2, x always stays 0.
                            x = 0;
                            if (direccion == 1) {
                                if (this.transform.position.x > player.transform.position.x + 1.8f || this.transform.position.x < player.transform.position.x + 1.3f) {
                                    // This aims at player.x + 1.6, the middle of the 1.3 to 1.8
                                    // band. For example, with the enemy at 0 and the player at 3,
                                    // x = 4.6, which the clamp below turns into 1.
                                    x = player.transform.position.x - this.transform.position.x + 1.6f; //derecha
                                }

                            }
                            else if (direccion == 2) {
                                if (this.transform.position.x < player.transform.position.x - 1.8f || this.transform.position.x > player.transform.position.x - 1.3f) {
                                    x = player.transform.position.x - this.transform.position.x - 1.6f; //izquierda
                                }

                            }
                            y = player.GetComponent<PlayerControl>().ground - this.transform.position.y;
                            // x is reduced to its sign, so horizontal speed is always runSpeed or
                            // zero.
                            if (x > 0) {
                                x = 1;
                            }
                            else if (x < 0) {
                                x = -1;
                            }
                            // y is clamped to ±1 only beyond 0.5. A smaller difference is kept as
                            // is, so the enemy slows near the ground line; for example, y = 0.2
                            // with runSpeed 2 moves 0.4 units per second.
                            if (y > 0.5) {
                                y = 1;
                            }
                            else if (y < -0.5) {
                                y = -1;
                            }
                            Vector3 desplazamiento = Vector3.right * (x) + Vector3.up * (y);
                            Vector3 Trayecto = desplazamiento * runSpeed * Time.deltaTime;

                            transform.position += Trayecto;
                        }
                    }
                    break;
                }
            case(1): {//Voltear IA//
                    if (timeNextAction <= 0) {
                        animPlayer.ResetTrigger("Fall");
                        animPlayer.ResetTrigger("Danno");
                        // The interval here is 1 to 3 seconds, shorter than state 2's punch phase
                        // of 1.2 s plus wander.
                        timeNextAction = Random.Range(1f, 3f);
                        stanby = !stanby;
                        walk = !stanby;
                        x = Random.Range(-2f, 2f);
                        y = Random.Range(-2f, 2f);
                        
                        // y is redrawn from a narrower range only when it exactly equals x.
                        while(x == y) {
                            y = Random.Range(-1.5f, 1.5f);
                        }
                        // Values inside (-0.3, 0.3) are pushed into (0.5, 1.1), so near-zero
                        // components always become positive.
                        if (x > -0.3f && x < 0.3f) {
                            x += 0.8f;
                        }
                        if (y > -0.3f && y < 0.3f) {
                            y += 0.8f;
                        }
                        // At a vertical limit, a component heading further out is flipped back
                        // inside.
                        if(this.transform.position.y <= limiteInferiorEscenario && y < 0) {
                            y *= -1;
                        }
                        if (this.transform.position.y >= limiteSuperiorEscenario && y > 0) {
                            y *= -1;
                        }
                        // Horizontal components heading more than 5 units away from the player are
                        // flipped, keeping the enemy within 5 units of the player.
                        if (this.transform.position.x < player.transform.position.x - 5 && x < 0) {
                            x *= -1;
                        }
                        if (this.transform.position.x > player.transform.position.x + 5 && x > 0) {
                            x *= -1;
                        }
                    }
                    timeNextAction -= Time.deltaTime;
                    if (!stanby) {
                        // On reaching a limit mid-walk, the enemy stops, and the cleared countdown
                        // forces a new choice on the next frame. That choice toggles stanby, so
                        // the enemy becomes idle.
                        if (this.transform.position.y <= limiteInferiorEscenario && y < 0) {
                            y = 0;
                            timeNextAction = 0;
                            walk = false;
                        }
                        if (this.transform.position.y >= limiteSuperiorEscenario && y > 0) {
                            y = 0;
                            timeNextAction = 0;
                            walk = false;
                        }
                        
                        // Backwards is true when the step moves away from the player.
                        if (x < 0) {
                            if(player.transform.position.x > this.transform.position.x) {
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
                        // Position changes only in the standing, Walk or WalkB states, so attack
                        // and hit animations freeze movement.
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")
                            || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")) {
                            transform.position += Trayecto;
                            Debug.Log("Walking");
                        }

                    }


                    break;
                }
            case(2): {
                    // Approach speed is 4 units per second.
                    float singleStep = 4 * Time.deltaTime;
                    if (!punchit) {
                        Vector3 nextPosition;
                        if (player.transform.position.x > this.transform.position.x) {
                            // The target is 2 units to the player's left when the player is to the
                            // right, at the player's ground y and z = 0.
                            nextPosition = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), singleStep);
                            // MoveTowards returns exactly the target once within singleStep, so
                            // equality marks arrival and switches to the punch.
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
                        // The countdown was set to exactly 0 on arrival, so Punch is triggered
                        // only on the first frame of the attack phase.
                        if (timeNextAction == 0) {
                            animPlayer.SetTrigger("Punch");
                        }
                        timeNextAction += Time.deltaTime;
                        // After 1.2 seconds the enemy returns to state 1 with a zeroed timer.
                        // Because stanby is true, the next frame's toggle makes it walk.
                        if (timeNextAction > 1.2f) {
                            comportamiento = 1;
                            punchit = false;
                            timeNextAction = 0;
                            cambiarComportamiento = 0;
                            stanby = true;
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Returns true only when Enemigo is within the attack band on the direccion side of Player.
    /// For side 1 that means an x offset of 1.3 to 1.8; for side 2, -1.8 to -1.3; y must be within
    /// 0.15 on either side. For example, Player (3, 1) and Enemigo (4.5, 1.1) with direccion 1
    /// gives true. Any direccion other than 1 or 2 gives false.
    /// </summary>
    bool CompareVector(Vector3 Enemigo, Vector3 Player, int direccion) {//Para permitir o no el movimiento del personaje.
        switch (direccion) {
            case 1: //derecha
                if (Enemigo.x > Player.x + 1.8f || Enemigo.x < Player.x + 1.3f) {
                    return false;
                }
                if (Enemigo.y > Player.y + 0.15f || Enemigo.y < Player.y - 0.15f) {
                    return false;
                }
                break;
            case 2: //izquierda
                if (Enemigo.x < Player.x - 1.8f || Enemigo.x > Player.x - 1.3f) {
                    return false;
                }
                if (Enemigo.y > Player.y + 0.15f || Enemigo.y < Player.y - 0.15f) {
                    return false;
                }
                break;
            default:
                return false;
        }
        return true;
    }
}
