/*
 * Runs the Spike boss fight as a state machine in FixedUpdate, with estadoSpike choosing between
 * idle facing (0), a walk-up attack (1, then 3 or 4), charging laps (2), a tired pause (5), a
 * knockback arc (6), lying down (7) and death (8). Every 2.5 seconds an idle boss picks state 1 or
 * 2. Reaching half life, once, and reaching zero life both force the arc. Punch and Kick colliders
 * lower SpikeLife by an amount that depends on the current animation, and Update shows the
 * remaining life as a percentage.
 */
using UnityEngine;

public class SpikeControl : MonoBehaviour
{
    private GameObject player;
    private Animator anim;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Seconds spent past the player in the current charge; 2.2 of them end one lap.
    /// </summary>
    private float contadorCorrer;
    /// <summary>
    /// Charge direction, true for rightward; it flips at the end of each lap.
    /// </summary>
    private bool direccionDerecha;
    private bool running;
    private float runSpeed;
    /// <summary>
    /// Laps completed in the current charge; the boss tires once this reaches maxNumRecorridos.
    /// </summary>
    private int numeroRecorridos;
    /// <summary>
    /// Latch that lets states 3 and 4 fire their attack trigger once; RestablecerEstado clears it.
    /// </summary>
    private bool accion;
    private float contadorDespertar;

    private bool fall;
    /// <summary>
    /// Vertical speed of the knockback arc. It starts at 4 and is restored after each landing.
    /// </summary>
    private float j = 4f;
    /// <summary>
    /// Set once the arc passes its peak; only then can a landing end state 6.
    /// </summary>
    private bool jumpEnd;
    /// <summary>
    /// Horizontal speed of the arc: ±3.7 away from the facing side, or 0 near a screen edge.
    /// </summary>
    private float h;
    public AudioClip DeathSound;
    public AudioClip Cansado;
    public AudioClip Carga;
    private Camera camera;
    /// <summary>
    /// Countdown for states 7 and 8, where 0 means no countdown has started yet.
    /// </summary>
    private float levantar;

    private float contadordeacciones;
    public float SpikeLife;

    public float runBaseSpeed = 5f;
    public bool jump;
    public int estadoSpike;
    public int maxNumRecorridos = 4;
    public int OriginalSpikeLife;
    /// <summary>
    /// The boss's floor height, updated only while not airborne, so during an arc it holds the
    /// height the arc must return to.
    /// </summary>
    public float ground;
    /// <summary>
    /// Latch so the half-life knockdown and speed-up happen only once.
    /// </summary>
    private bool MedLife;
    public float limiteSuperiorSalto = 0.3f;
    public GameObject LifeBar;
    private GameObject levelController;
    private GameObject TotalControl;
    private int dificultad;
    private int punchModifier;
    private int kickModifier;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        dificultad = TotalControl.GetComponent<GameController>().Dificultad;
        punchModifier = TotalControl.GetComponent<GameController>().ReturnpunchModifier();
        kickModifier = TotalControl.GetComponent<GameController>().ReturnkickModifier();

        // An out-of-range difficulty falls back to 1, which leaves life unscaled, and the stored
        // value is reset through GameController.
        if (dificultad < 0 || dificultad > 2)
        {
            dificultad = 1;
            TotalControl.GetComponent<GameController>().ResetDificulty();
        }

        // Easy halves the life with integer division, so 25 becomes 12; hard doubles it.
        if (dificultad == 0)
        {
            OriginalSpikeLife = OriginalSpikeLife / 2;
        }

        else if (dificultad == 2)
        {
            OriginalSpikeLife = OriginalSpikeLife * 2;
        }

        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        SpikeLife = OriginalSpikeLife;

        levelController = GameObject.FindGameObjectWithTag("LevelController");
    }

    private void Update()
    {
        // Percentage for the bar; for example, 30 life out of 120 shows 25.
        LifeBar.GetComponent<BossEnergy>().health = SpikeLife * 100 / OriginalSpikeLife;
    }

    void FixedUpdate()
    {
        MaquinaDeEstados();

        // The boss draws behind the player (order -1) when it stands higher on screen than the
        // player, and in front otherwise.
        if (player.transform.position.y < transform.position.y)
        {
            spriteRenderer.sortingOrder = -1;
        }

        else
        {
            spriteRenderer.sortingOrder = 1;
        }

        if (!jump)
        {
            ground = transform.position.y;
        }

        contadordeacciones += Time.deltaTime;
        // The integer Random.Range excludes its upper bound, so this picks 1 (walk-up attack) or 2
        // (charge, with the Carga sound). The counter resets whether or not the boss was idle.
        if (contadordeacciones > 2.5f)
        {
            if (estadoSpike == 0)
            {
                estadoSpike = Random.Range(1, 3);
                if (estadoSpike == 2)
                {
                    GetComponent<AudioSource>().clip = Carga;
                    GetComponent<AudioSource>().Play();
                }
            }

            contadordeacciones = 0f;
        }

        // At half life (integer half of OriginalSpikeLife) the boss is knocked into the arc once,
        // and later charges become faster (base 6.5) and longer (5 laps).
        if ((!MedLife) && (SpikeLife <= OriginalSpikeLife / 2))
        {
            jump = true;
            estadoSpike = 6;
            MedLife = true;
            contadorDespertar = 0f;
            runBaseSpeed = 6.5f;
            maxNumRecorridos = 5;
            anim.SetBool("Run", false);
            numeroRecorridos = 0;
        }

        // Life at or below zero is clamped to 0 and triggers the death fall, until he lies dead in
        // state 8.
        if (SpikeLife <= 0f && estadoSpike != 8)
        {
            jump = true;
            estadoSpike = 6;
            SpikeLife = 0f;
        }
    }

    private void MaquinaDeEstados()
    {
        switch (estadoSpike)
        {
            case 0:
                // Facing is the sign of localScale.x, positive meaning right. Flipping only when
                // the sign disagrees keeps the scale from toggling every step.
                if (player.transform.position.x > transform.position.x)
                {
					if (transform.localScale.x < 0f)
					{
						Vector3 theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
                }

                if (player.transform.position.x < transform.position.x)
                {
					if (transform.localScale.x > 0f)
					{
						Vector3 theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
                }
                break;

            case 1:
                // Walks at 3 units per second to a point 2.5 units from the player on its own
                // side, at the player's ground. On arrival it draws 3 or 4, the two close attacks.
                float attackMove = 3f * Time.deltaTime;
                Vector3 fight;

                if (player.transform.position.x > transform.position.x)
                {
                    fight = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2.5f, player.GetComponent<PlayerControl>().ground, 0f), attackMove);
                    if (fight != new Vector3(player.transform.position.x - 2.5f, player.GetComponent<PlayerControl>().ground, 0f))
                    {
                        anim.SetBool("Walk", true);
                    }

                    else
                    {
                        anim.SetBool("Walk", false);
                        estadoSpike = Random.Range(3, 5);
                    }

                    transform.position = fight;
                }

                if (player.transform.position.x < transform.position.x)
                {
                    fight = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2.5f, player.GetComponent<PlayerControl>().ground, 0f), attackMove);
                    if (fight != new Vector3(player.transform.position.x + 2.5f, player.GetComponent<PlayerControl>().ground, 0f))
                    {
                        anim.SetBool("Walk", true);
                    }

                    else
                    {
                        anim.SetBool("Walk", false);
                        estadoSpike = Random.Range(3, 5);
                    }

                    transform.position = fight;
                }

                if (player.transform.position.x > transform.position.x)
                {
					if (transform.localScale.x < 0f)
					{
						Vector3 theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
                }

                if (player.transform.position.x < transform.position.x)
                {
					if (transform.localScale.x > 0f)
					{
						Vector3 theScale = transform.localScale;
						theScale.x *= -1;
						transform.localScale = theScale;
					}
                }
                break;

            case 2:
                float attackMovee = 3f * Time.deltaTime;
                // While charging, the boss keeps sliding vertically toward the player's ground at
                // 3 units per second, so the run follows the player's row.
                Vector3 fights = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, player.GetComponent<PlayerControl>().ground, 0f), attackMovee);
                transform.position = fights;

                // Until the Animator is actually in Run, each step turns the boss toward the
                // player and starts the run at runBaseSpeed.
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                {
                    if (player.transform.position.x > transform.position.x)
                    {
						if (transform.localScale.x < 0f)
						{
							direccionDerecha = true;
							Vector3 theScale = transform.localScale;
							theScale.x *= -1;
							transform.localScale = theScale;
						}
                    }

                    if (player.transform.position.x < transform.position.x)
                    {
						if (transform.localScale.x > 0)
						{
							direccionDerecha = false;
							Vector3 theScale = transform.localScale;
							theScale.x *= -1;
							transform.localScale = theScale;
						}
                    }

                    anim.SetBool("Run", true);
                    running = true;
                    runSpeed = runBaseSpeed;
                }

                else
                {
                    if (direccionDerecha)
                    {
                        Debug.Log("Derecha!!");
						if (transform.localScale.x < 0f)
						{
							Vector3 theScale = transform.localScale;
							theScale.x *= -1;
							transform.localScale = theScale;
						}

						// Horizontal speed is 3 × runSpeed, so 15 units per second at base 5.
						Vector3 move = (Vector3.right * 3f + Vector3.up * 0f) * runSpeed * Time.deltaTime;
						transform.position += move;

						// Time counts only once the boss has passed the player, so each lap
						// overshoots by 2.2 seconds of running.
						if (transform.position.x > player.transform.position.x)
						{
							contadorCorrer += Time.deltaTime;
						}

                    }

                    else
                    {
						if (transform.localScale.x > 0f)
						{
							Vector3 theScale = transform.localScale;
							theScale.x *= -1;
							transform.localScale = theScale;
						}

                        Vector3 move = (Vector3.right * -3f + Vector3.up * 0f) * runSpeed * Time.deltaTime;
                        transform.position += move;

                        if (transform.position.x < player.transform.position.x)
                        {
                            contadorCorrer += Time.deltaTime;
                        }
                    }

                    // End of a lap: turn around, raise speed by 15 percent (5, 5.75, 6.61 ...) and
                    // count the lap.
                    if (contadorCorrer > 2.2f)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                        contadorCorrer = 0f;
                        runSpeed = runSpeed * 1.15f;

                        if (direccionDerecha)
                        {
                            direccionDerecha = false;
                        }

                        else
                        {
                            direccionDerecha = true;
                        }

                        numeroRecorridos++;
                    }
                }
                // After the last lap, the boss stops once it is no more than 4 units short of the
                // player in its running direction. It then enters the tired state 5 and plays the
                // Cansado sound.
                if (numeroRecorridos >= maxNumRecorridos)
                {
                    if (direccionDerecha)
                    {
                        if (player.transform.position.x - 4f < transform.position.x)
                        {
                            anim.SetBool("Run", false);
                            estadoSpike = 5;
                            anim.ResetTrigger("Recover");
                            anim.SetTrigger("Cansado");
                            GetComponent<AudioSource>().clip = Cansado;
                            GetComponent<AudioSource>().Play();
                            numeroRecorridos = 0;
                        }
                    }

                    else
                    {
                        if (player.transform.position.x + 4f > transform.position.x)
                        {
                            anim.SetBool("Run", false);
                            estadoSpike = 5;
                            anim.ResetTrigger("Recover");
                            anim.SetTrigger("Cansado");
                            GetComponent<AudioSource>().clip = Cansado;
                            GetComponent<AudioSource>().Play();
                            numeroRecorridos = 0;
                        }
                    }
                }
                break;

            case 3:
                // The accion latch keeps the attack trigger from being set every step while the
                // state lasts.
                if (!accion)
                {
                    accion = true;
                    anim.SetTrigger("Attack1");
                }
                break;

            case 4:
                if (!accion)
                {
                    accion = true;
                    anim.SetTrigger("Attack2");
                }
                break;

            case 5:
                // Tired for 2.8 seconds, then the boss plays Recover and returns to idle.
                if (contadorDespertar < 2.8f)
                {
                    contadorDespertar += Time.deltaTime;
                }

                else
                {
                    anim.SetTrigger("Recover");
                    RestablecerEstado();
                    contadorDespertar = 0f;
                }
                break;

            case 6:
                // The arc moves the boss while jump is set; the landing check below ends it.
                if (jump)
                {
					if (SpikeLife > 0f)
					{
						anim.SetTrigger("Fall");
					}

					else
					{
						anim.SetBool("Death", true);
					}

					jump = true;

					// Damping shapes the arc. Above 0.3 the speed shrinks by 0.8 each step (4,
					// 3.2, 2.56 ...), and twelve steps in it reaches 0.275. It is then forced to
					// -0.3, and from there it grows by about 7.8 percent each step, so the fall
					// speeds up.
					float damp = 0f;
					if (j > limiteSuperiorSalto)
					{
						damp = 0.8f;
					}

					if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto)
					{
						j = -limiteSuperiorSalto;
						jumpEnd = true;
					}

					if (j <= limiteSuperiorSalto)
					{
						damp = 1.0777779f;
					}

					j = j * damp;

					// A negative scale means facing left, so h is positive and the boss is pushed
					// away from the way it faces.
					if (transform.localScale.x < 0f)
					{
						h = 3.7f;
					}

					else
					{
						h = -3.7f;
					}

					// Within 5 percent of the camera's pixel width from either edge, horizontal
					// drift stops so the boss stays on screen.
					Vector3 camOut = camera.WorldToScreenPoint(gameObject.transform.position);

					if (camOut.x <= camera.pixelWidth * 0.05)
					{
						h = 0f;
					}

					if (camOut.x >= camera.pixelWidth - camera.pixelWidth * 0.05)
					{
						h = 0f;
					}

					// Both speeds are multiplied by 2.5; for example, the first step at j = 3.2
					// rises 8 units per second.
					Vector3 mov = (Vector3.right * h + Vector3.up * j) * 2.5f * Time.deltaTime;
					transform.position += mov;
                }

                if (jumpEnd)
                {
                    // After the peak, any height within 0.2 above the pre-arc ground counts as
                    // landed. A living boss goes to state 7 and a dead one to 8, and j is reset
                    // for the next arc.
                    if (ground + 0.2 >= transform.position.y)
                    {
                        jump = false;
                        if (SpikeLife > 0f)
                        {
                            estadoSpike = 7;
                        }

                        else
                        {
                            Debug.Log("Ejemplo");
                            estadoSpike = 8;
                        }

                        j = 4f;
                        jumpEnd = false;
                    }
                }
                break;

            case 7:
                if (levantar == 0f)
                {
                    // The integer Random.Range excludes 4, so the boss stays down for 3 seconds
                    // before getting up.
                    levantar = Random.Range(3, 4);
                }

                levantar -= Time.deltaTime;

                if (levantar <= 0f)
                {
                    anim.SetTrigger("GetUp");
                    anim.ResetTrigger("Fall");
                    RestablecerEstado();
                    levantar = 0f;
                }
                break;

            case 8:
                if (levantar == 0f)
                {
                    // Death lasts 7 or 8 seconds. The sound and the final score run once, because
                    // levantar is non-zero afterwards; when the wait ends, the level controller is
                    // asked for the next level.
                    levantar = Random.Range(7, 9);
                    GetComponent<AudioSource>().clip = DeathSound;
                    GetComponent<AudioSource>().Play();
                    levelController.GetComponent<ControlNivel>().GetFinalScore();
                }

                levantar -= Time.deltaTime;

                if (levantar <= 0f)
                {
                    levelController.GetComponent<ControlNivel>().nextLevel();
                }
                break;
        }
    }

    private void OnTriggerEnter2D(Collider2D golpe)
    {
        // Only a charging boss (state 2) hurts on contact. The player is knocked down and loses
        // life, and lookAt is told whether the boss is to its right.
        if (golpe.tag.Equals("Player"))
        {
            if (estadoSpike == 2)
            {
                golpe.GetComponent<PlayerControl>().falling = true;
                golpe.GetComponent<PlayerControl>().ReducirLifeCaida();

                if (transform.position.x > golpe.transform.position.x)
                {
                    golpe.GetComponent<PlayerControl>().lookAt(true);
                }

                else
                {
                    golpe.GetComponent<PlayerControl>().lookAt(false);
                }
            }
        }

        // Damage depends on the animation: 15 in Attack_2, which also cancels that attack, 10
        // while tired, and 4 otherwise.
        if (golpe.tag == "Punch" || golpe.tag == "Kick")
        {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack_2"))
            {
                anim.SetTrigger("Danno");
                SpikeLife -= 15f;
                RestablecerEstado();
            }

            else if (anim.GetCurrentAnimatorStateInfo(0).IsName("Cansado"))
            {
                anim.SetTrigger("Danno");
                SpikeLife -= 10f;
            }

            else
            {
                SpikeLife -= 4f;
            }
        }
    }

    /// <summary>
    /// Reports whether a hit counts. On the ground the boss must be within 0.25 of the player's
    /// ground; while airborne, any contact counts.
    /// </summary>
    public bool GolpeValido()
    {
        bool solido = false;
        if (!jump)
        {
            if (player.GetComponent<PlayerControl>().ground + 0.25f > transform.position.y)
            {
                if (player.GetComponent<PlayerControl>().ground - 0.25f < transform.position.y)
                {
                    solido = true;
                }
            }
        }

        else
        {
            solido = true;
        }

        return solido;
    }

    /// <summary>
    /// Returns to idle and clears the attack latch and any pending attack triggers, so the next
    /// visit to state 3 or 4 can fire again.
    /// </summary>
    public void RestablecerEstado()
    {
        estadoSpike = 0;
        accion = false;
        anim.ResetTrigger("Attack1");
        anim.ResetTrigger("Attack2");
    }
}
