/*
 * Runs a boss enemy as a numbered state machine stepped from FixedUpdate: idle facing the player
 * (0), wandering (1), charging with a kick (2), charging into a punch (3), walking through the
 * player while spinning (4), a knocked-back fall (6), a get-up wait (7) and a death wait that ends
 * the level (8). Player hits arrive through OnTriggerEnter2D, which sets the shared damage flag
 * and lowers CoatlLife. Crossing 75, 50 or 25 percent of life, or reaching zero, forces state 6
 * once for each. A timer shared by states 0 and 1 picks the next action, and Update only mirrors
 * life into the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoatlControl : MonoBehaviour
{
    private GameObject player;
    private Animator anim;
    private SpriteRenderer spriteRenderer;
    private Camera mainCamera;
    private bool damage;
    /// <summary>
    /// Current hit points, set from the scaled OriginalLife in Start and lowered by 10 for each
    /// counted hit.
    /// </summary>
    private int CoatlLife;
    private float h;
    private bool jumpEnd;
    private bool stanby;
    private bool punchit;
    private bool walk;
    private Vector3 movimientos;
    private float levantar;
    private bool run;
    private bool KickOn;
    /// <summary>
    /// Vertical speed of the fall in state 6; it starts at 3 for the first fall and is reset to 4
    /// after each landing.
    /// </summary>
    private float j = 3f;
    private float x;
    private float y;
    /// <summary>
    /// Seconds left before state 1 makes a new choice; zero or below forces a new choice on the
    /// next step.
    /// </summary>
    private float timeNextAction;
    /// <summary>
    /// One-shot flags so each life threshold triggers only one fall, even though the life check
    /// runs every step.
    /// </summary>
    private bool Primera;
    private bool Segunda;
    private bool Tercera;
    private bool CoatlFall;
    /// <summary>
    /// Seconds spent in states 0 and 1 since the last decision, compared against
    /// tiempoSiguienteAccion.
    /// </summary>
    private float changeState;

    /// <summary>
    /// Counts hits in game mode 0; every fourth one plays a stomp instead of taking damage.
    /// </summary>
    private int StompCounter;
    /// <summary>
    /// Base life set in the Inspector; Start scales it by difficulty, and it is the denominator of
    /// the life bar percentage and of the fall thresholds.
    /// </summary>
    public int OriginalLife;

    public bool jump;
    /// <summary>
    /// Height the boss stands at; it follows the transform only while not jumping, so during a fall
    /// it keeps the takeoff height used to detect landing.
    /// </summary>
    public float ground;
    /// <summary>
    /// Speed magnitude at which the fall switches from rising to falling.
    /// </summary>
    public float limiteSuperiorSalto = 0.3f;
    public float tiempoSiguienteAccion = 2.6f;
    public float runSpeed = 2f;
    /// <summary>
    /// Current state number; the switch in MaquinaDeEstados gives the behaviour of each value.
    /// </summary>
    public int estadoCoatl;
    public GameObject ControlDeNivel;
    /// <summary>
    /// Vertical bounds of the walkable floor; state 1 turns back or stops vertical wandering at
    /// them.
    /// </summary>
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;
    public GameObject Sombra;
    public GameObject LifeBar;
    public GameObject PuffEffectYeah;
    public AudioClip DeathSound;
    public AudioClip Risas;

    private bool spinon;
    private float playerGround;
    private float subplayerGround;
    private float subground;
    private int render;
    private GameObject levelController;

    /// <summary>
    /// When set, the boss never switches the level's enemy generator on.
    /// </summary>
    public bool ModoDos;

    private GameObject TotalControl;
    private int dificultad;
    private int punchModifier;
    private int kickModifier;

    private void Start()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");

        dificultad = TotalControl.GetComponent<GameController>().Dificultad;

        punchModifier = TotalControl.GetComponent<GameController>().ReturnpunchModifier();

        kickModifier = TotalControl.GetComponent<GameController>().ReturnkickModifier();
        // Any difficulty outside 0 to 2 falls back to normal (1), and the stored setting is reset
        // as well.
        if (dificultad < 0 || dificultad > 2)
        {
            dificultad = 1;
            TotalControl.GetComponent<GameController>().ResetDificulty();
        }

        // Easy halves life with integer division and hard doubles it; with OriginalLife 250 this
        // gives 125 or 500.
        if (dificultad == 0)
        {
            OriginalLife = OriginalLife / 2;
        }
        else if (dificultad == 2)
        {
            OriginalLife = OriginalLife * 2;
        }
        
        // OriginalLife is overwritten above, so the scaled value is what the bar and thresholds
        // use later.
        CoatlLife = OriginalLife;

        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        playerGround = player.GetComponent<PlayerControl>().ground;

        if (!ModoDos)
        {
            // Outside ModoDos the enemy generator runs during the fight; state 7 turns it back on
            // after every get-up.
            ControlDeNivel.GetComponent<ControlNivel>().GeneradorEnemigosGo = true;          
        }

        levelController = GameObject.FindGameObjectWithTag("LevelController");
        
    }

    // Update is called once per frame
    void Update()
    {
        // Integer percentage for the bar: 115 life out of 250 gives 11500 / 250 = 46.
        LifeBar.GetComponent<BossEnergy>().health = (CoatlLife * 100) / OriginalLife;         
    }

    /// <summary>
    /// Each physics step runs the state machine first, then updates sorting, shadow and ground,
    /// then lets life thresholds force a fall, and finally lets the decision timer pick the next
    /// state. Time.deltaTime read inside FixedUpdate is the fixed step length.
    /// </summary>
    private void FixedUpdate()
    {
        MaquinaDeEstados();

        playerGround = player.GetComponent<PlayerControl>().ground;
        spriteRenderer.sortingOrder = GetSortingOrder();

        // The shadow gets the jump flag and the same sorting order, so it stays under the sprite
        // while airborne.
        Sombra.GetComponent<ClonSombraGenerico>().CheckJump(jump);
        Sombra.GetComponent<ClonSombraGenerico>().GiveSortingOrder(spriteRenderer.sortingOrder);

        if (!jump)
        {
            ground = this.transform.position.y;
        }

        // The thresholds are 75, 50 and 25 percent of OriginalLife, rounded down; with
        // OriginalLife 250 they are 187, 125 and 62.
        if(CoatlLife < OriginalLife * 75 / 100)
        {
           
            // Several thresholds crossed in one step all set state 6 in that step, so only one
            // fall results.
            if(!Primera)
            {
                estadoCoatl = 6;
                changeState = 0;
                Primera = true;
            }
        }

        if (CoatlLife < OriginalLife * 50 / 100)
        {

            if (!Segunda)
            {
                estadoCoatl = 6;
                changeState = 0;
                Segunda = true;
            }
        }

        if (CoatlLife < OriginalLife * 25 / 100)
        {

            if (!Tercera)
            {
                estadoCoatl = 6;
                changeState = 0;
                Tercera = true;
            }
        }

        // A life at or below zero starts the death fall.
        if(CoatlLife <= 0)
        {
            if(!CoatlFall)
            {
                estadoCoatl = 6;
                changeState = 0;
                CoatlFall = true;
                
            }
        }
       

        
        // Only idle and wander advance the decision timer; attacks and falls end by switching
        // state themselves.
        if (estadoCoatl == 0 || estadoCoatl == 1)
        {
            
            changeState += Time.deltaTime;
        }
        
        if (changeState > tiempoSiguienteAccion)
        {
            // From wander the boss attacks, with a fair coin picking the kick charge (2) or the
            // punch charge (3). Walk, Run and Backwards are cleared first so the wander animation
            // does not carry into the charge.
            if (estadoCoatl == 1)
            {
                anim.ResetTrigger("Damage");
                anim.SetBool("Run", false);
                anim.SetBool("Walk", false);
                anim.SetBool("Backwards", false);

                float chance = Random.value;
                if (chance < 0.5f)
                {
                    estadoCoatl = 2;
                }
                else
                {
                    estadoCoatl = 3;
                }
                
            }
            else if (estadoCoatl == 0)
            {
                // From idle a fair coin picks wandering (1) or the spin walk (4).
                float chance = Random.value;
                if (chance < 0.5f)
                {
                    estadoCoatl = 1;
                }
                else
                {
                    estadoCoatl = 4;
                }
                
            }
            else
            {
                
                estadoCoatl = 0;
            }

            // Resetting here gives each new state a full tiempoSiguienteAccion, 2.6 seconds by
            // default, before the next choice.
            changeState = 0;
        }
    }

    /// <summary>
    /// Advances the current state by one step. States 2, 3 and 4 move toward a spot two units
    /// beside the player at the player's ground height and set punchit on arrival; the following
    /// step uses it to finish the attack and return to 0.
    /// </summary>
    private void MaquinaDeEstados()
    {
        switch (estadoCoatl)
        {
            case 0:
                // Keeps facing the player by flipping the sign of the x scale; positive scale
                // faces right.
                if (player.transform.position.x > this.transform.position.x)
                {
                    if (this.transform.localScale.x < 0)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }

                if (player.transform.position.x < this.transform.position.x)
                {
                    if (this.transform.localScale.x > 0)
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                    }
                }

                // Hits recorded by OnTriggerEnter2D are turned into the Damage animation here and
                // then cleared.
                if (damage)
                {

                    anim.SetTrigger("Damage");
                    damage = false;
                }
                break;
            case 1:
                    // A new choice every 2 to 3.8 seconds toggles between pausing and walking, so
                    // walks and pauses alternate.
                    if (timeNextAction <= 0)
                    {
                        anim.ResetTrigger("Fall");
                        anim.ResetTrigger("Damage");
                        anim.ResetTrigger("EndSpin");
                    timeNextAction = Random.Range(2f, 3.8f);
                        stanby = !stanby;
                        walk = !stanby;
                        if (walk)
                        {
                        anim.SetBool("Walk", true);
                        }
                        // Picks a direction; a y equal to x is rerolled in a narrower range.
                        x = Random.Range(-2f, 2f);
                        y = Random.Range(-2f, 2f);
                        while (x == y)
                        {
                            y = Random.Range(-1.5f, 1.5f);
                        }
                        // Components too small to show movement are raised by 0.8: -0.2 becomes
                        // 0.6 and 0.1 becomes 0.9, both positive.
                        if (x > -0.3f && x < 0.3f)
                        {
                            x = x + 0.8f;
                        }
                        if (y > -0.3f && y < 0.3f)
                        {
                            y = y + 0.8f;
                        }
                        
                        // At the floor band's edges the direction is aimed back inside it, and
                        // beyond 5 units from the player on either side it is aimed back toward
                        // the player.
                        if (this.transform.position.y <= limiteInferiorEscenario && y < 0)
                        {
                        y = -y;
                        }
                        if (this.transform.position.y >= limiteSuperiorEscenario && y > 0)
                        {
                        y = -y;
                        }
                        if (this.transform.position.x < player.transform.position.x - 5f && x < 0)
                        {
                        x = -x;
                        }
                        if (this.transform.position.x > player.transform.position.x + 5f && x > 0)
                        {
                        x = -x;
                        }
                        
                    }

                    timeNextAction -= Time.deltaTime;               

                
                if (!stanby)
                    {
                    // Reaching a vertical bound while moving toward it stops vertical motion and
                    // forces a new choice on the next step.
                    if (this.transform.position.y <= limiteInferiorEscenario && y < 0)
                    {
                            y = 0;
                            timeNextAction = 0;
                        }
                    if (this.transform.position.y >= limiteSuperiorEscenario && y > 0)
                        {
                            y = 0;
                            timeNextAction = 0;
                        }
                    // Backwards is set when the motion is away from the player, for example x
                    // below zero while the player is to the right.
                    if (x < 0)
                    {
                        if (player.transform.position.x > this.transform.position.x)
                        {
                            anim.SetBool("Backwards", true);
                        }
                        else
                        {
                            anim.SetBool("Backwards", false);
                        }
                    }
                    if(x > 0)
                    {
                        if (player.transform.position.x < this.transform.position.x)
                        {
                            anim.SetBool("Backwards", true);
                        }
                        else
                        {
                            anim.SetBool("Backwards", false);
                        }
                    }
                      // Speed is the direction times runSpeed per second: x 1.5 with runSpeed 2
                      // and a 0.02 second step moves 0.03 units times 2, so 0.06.
                      Vector3 direction = ((Vector3.right * x) + (Vector3.up * y)) * runSpeed * Time.deltaTime;
                    // Position only changes while the animator is in a standing or walking state,
                    // so other animations such as damage hold the boss in place.
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("standing") || anim.GetCurrentAnimatorStateInfo(0).IsName("Walk") || anim.GetCurrentAnimatorStateInfo(0).IsName("WalkB"))
                    {
                        transform.position = transform.position + direction;
                    }
                    
                    }
                anim.SetBool("Walk", walk);
                    if (player.transform.position.x > this.transform.position.x)
                    {
                        if (this.transform.localScale.x < 0)
                        {
                            Vector3 theScale = transform.localScale;
                            theScale.x *= -1;
                            transform.localScale = theScale;
                        }
                    }

                    if (player.transform.position.x < this.transform.position.x)
                    {
                        if (this.transform.localScale.x > 0)
                        {
                            Vector3 theScale = transform.localScale;
                            theScale.x *= -1;
                            transform.localScale = theScale;
                        }
                    }

                    if (damage)
                    {

                        anim.SetTrigger("Damage");
                        damage = false;
                    }


                break;
            case 2:

                // Run is written before it is updated below, so the animator sees this step's
                // value on the next step.
                anim.SetBool("Run", run);

                if (!punchit)
                {                    
                    if (player.transform.position.x > this.transform.position.x)
                    {
                        // Targets a point 2 units on the near side of the player at the player's
                        // ground; MoveTowards covers at most 11 units per second and returns the
                        // target exactly once it is within reach.
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), 11 * Time.deltaTime);

                        // Unity's Vector3 equality is approximate, so arrival is detected despite
                        // tiny float differences.
                        if (movimientos != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;

                            if (!KickOn)
                            {
                                // A single Kick trigger fires once the boss is within 6 units of
                                // the player in x; KickOn blocks repeats until the charge ends.
                                if (movimientos.x > player.transform.position.x - 6f)
                                {
                                    anim.SetTrigger("Kick");
                                    KickOn = true;
                                }
                            }
                        }
                        else
                        {
                            
                            run = false;
                            // Arrival stops the run; the next step sees punchit and returns to
                            // idle.
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                    else
                    {
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), 11 * Time.deltaTime);

                        if (movimientos != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;

                            if (!KickOn)
                            {
                                if (movimientos.x < player.transform.position.x + 6f)
                                {
                                    anim.SetTrigger("Kick");
                                    KickOn = true;
                                }
                            }
                        }
                        else
                        {
                            
                            run = false;
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                }
                else
                {
                    // Clearing punchit and KickOn here lets the next charge start fresh.
                    estadoCoatl = 0;
                    punchit = false;
                    KickOn = false;
                }
                break;
            case 3:
                // Same approach as state 2 but without the kick; the punch is only thrown after
                // arrival.
                float speshial = 11 * Time.deltaTime;

                anim.SetBool("Run", run);

                if (!punchit)
                {
                    if (player.transform.position.x > this.transform.position.x)
                    {
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), speshial);

                        if (movimientos != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;

                            
                        }
                        else
                        {
                            
                            run = false;
                            anim.SetBool("Run", run);
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                    else
                    {
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), speshial);

                        if (movimientos != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            run = true;

                            
                        }
                        else
                        {
                            
                            run = false;
                            anim.SetBool("Run", run);
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                }
                else
                {
                    // Fires one step after arrival, then returns to idle.
                    anim.SetTrigger("Punch");
                    estadoCoatl = 0;
                    punchit = false;
                }
                break;
            case 4:
                // Slower approach, at most 5 units per second.
                float especial = 5 * Time.deltaTime;

                anim.SetBool("Walk", walk);

                if (!punchit)
                {
                    // The target is on the far side of the player: a boss left of player x + 2
                    // walks to player x + 2, otherwise to player x - 2, so it passes through the
                    // player.
                    if (player.transform.position.x + 2f > this.transform.position.x)
                    {
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), especial);

                        if (movimientos != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            // Walk animates only until the Spin trigger fires within 6 units of
                            // the player; after that walk stays false while the boss keeps moving.
                            if (!spinon)
                            {
                                walk = true;
                                if (movimientos.x > player.transform.position.x - 6f)
                                {
                                    anim.SetTrigger("Spin");
                                    spinon = true;
                                }
                            }
                            else
                            {
                                walk = false;
                            }
                            
                        }
                        else
                        {
                            walk = false;
                            anim.SetBool("Walk", walk);
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                    else if(player.transform.position.x - 2f < this.transform.position.x)
                    {
                        movimientos = Vector3.MoveTowards(this.transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), especial);

                        if (movimientos != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                        {
                            if (!spinon)
                            {
                                walk = true;
                                if (movimientos.x < player.transform.position.x + 6f)
                                {
                                    anim.SetTrigger("Spin");
                                    spinon = true;
                                }
                            }
                            else
                            {
                                walk = false;
                            }

                        }
                        else
                        {
                            walk = false;
                            anim.SetBool("Walk", walk);
                            punchit = true;
                        }
                        this.transform.position = movimientos;
                    }
                }
                else
                {
                    // Ending the spin clears timeNextAction so a later wander makes a fresh choice
                    // at once.
                    anim.SetTrigger("EndSpin");
                    spinon = false;
                    estadoCoatl = 0;
                    punchit = false;
                    timeNextAction = 0;
                }
                break;
            // Fall or death launch: Fall is triggered while life remains, otherwise Death is set.
            case 6:

                if (CoatlLife > 0)
                {
                    anim.SetTrigger("Fall");

                    
                }
                else
                {
                    anim.SetBool("Death", true);
                }
                
                jump = true;
                float pro = 0;

                // Vertical speed shrinks by 0.8 per step while above limiteSuperiorSalto; once
                // within plus or minus that limit it becomes its negative and then grows by
                // 1.0777779 per step. With j 3 and limit 0.3: 3, 2.4, 1.92 and so on down to about
                // 0.258, which becomes -0.3, then -0.323 and -0.349 downward.
                if (j > limiteSuperiorSalto)
                {
                    pro = 0.8f;
                }             
                if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto)
                {
                    j = -limiteSuperiorSalto;
                    jumpEnd = true;
                }
                if (j <= limiteSuperiorSalto)
                {
                    pro = 1.0777779f;
                }

                j = j * pro;

                // Negative x scale means facing left, so a positive h pushes right: the boss is
                // knocked backward, away from where it faces.
                if (this.transform.localScale.x < 0)
                {
                    h = 3.7f;
                    
                }
                else
                {
                    h = -3.7f;
                    
                }

                // Horizontal push stops within 5 percent of either screen edge so the boss stays
                // in view; on a 1920 pixel wide screen that is at or below 96 or at or above 1824
                // pixels.
                Vector3 display = mainCamera.WorldToScreenPoint(gameObject.transform.position);
                
                if (display.x <= mainCamera.pixelWidth * 0.05)
                {
                    h = 0f;
                }
                if (display.x >= mainCamera.pixelWidth - (mainCamera.pixelWidth * 0.05))
                {
                    h = 0f;
                }

                // Both speeds are scaled by 2.5 per second of step time.
                Vector3 directionY = ((Vector3.right * h) + (Vector3.up * j)) * 2.5f * Time.deltaTime;

                transform.position = transform.position + directionY;

                // Landing is checked only once the descent has begun, when the boss is within 0.2
                // above the height held in ground.
                if (jumpEnd)
                {
                    if(ground + 0.2f >= this.transform.position.y)
                    {
                        jump = false;
                        if (CoatlLife > 0)
                        {
                            estadoCoatl = 7;
                        }
                        else
                        {
                            estadoCoatl = 8;
                        }
                          
                        // j restarts at 4, so later falls rise higher than the first one from 3.
                        j = 4f;
                        jumpEnd = false;
                        
                    }
                    
                }

                break;

            case 7:
                // A levantar of zero means the wait has not started; with int arguments
                // Random.Range excludes the upper bound, so this wait is 1 second.
                if(levantar == 0)
                {
                    levantar = Random.Range(1, 2);
                }
                levantar -= Time.deltaTime;
                if(levantar <= 0)
                {
                    // Getting up clears leftover triggers and movement flags and drops any damage
                    // queued during the fall before returning to idle.
                    anim.SetTrigger("GetUp");
                    anim.ResetTrigger("Fall");
                    levantar = 0;
                    estadoCoatl = 0;
                    anim.ResetTrigger("Damage");
                    anim.SetBool("Run", false);
                     anim.SetBool("Walk", false);
                     anim.SetBool("Backwards", false);
                    damage = false;
                    if (!ModoDos)
                    {
                        ControlDeNivel.GetComponent<ControlNivel>().GeneradorEnemigosGo = true;
                    }
                    
                }
                break;
            case 8:
                if(levantar == 0)
                {
                    // Set up once when the death wait starts: a wait of 7 or 8 seconds, the death
                    // sound and the final score.
                    levantar = Random.Range(7, 9);
                    GetComponent<AudioSource>().clip = DeathSound;
                    GetComponent<AudioSource>().Play();
                    levelController.GetComponent<ControlNivel>().GetFinalScore();

                }
                levantar -= Time.deltaTime;
                if(levantar <= 0)
                {
                    // After the wait the level controller is asked to load the next level.
                    levelController.GetComponent<ControlNivel>().nextLevel();
                }
                break;
        }
    }

    /// <summary>
    /// Hits count only while idle or wandering, and only when the boss is within 0.25 of the
    /// player's ground height, so both stand on the same floor line.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D golpe)
    {

        if (estadoCoatl == 0 || estadoCoatl == 1)
        {

            if (player.GetComponent<PlayerControl>().ground + 0.25f > this.transform.position.y)
            {
                if (player.GetComponent<PlayerControl>().ground - 0.25f < this.transform.position.y)
                {
                    if (golpe.CompareTag("Punch") || golpe.CompareTag("Kick"))
                    {
                        if (ControlDeNivel.GetComponent<ControlNivel>().GetMododeJuego() == 0)
                        {
                            // In game mode 0 the first three hits each take 10 life; the fourth
                            // plays Stomp, deals nothing and restarts the count.
                            StompCounter++;

                            if (StompCounter < 4)
                            {
                                damage = true;
                                CoatlLife -= 10;
                                
                            }
                            else
                            {
                                StompCounter = 0;
                                anim.SetTrigger("Stomp");
                            }

                        }
                        else
                        {
                            // In any other game mode hits do no damage and the boss taunts.
                            anim.SetTrigger("Taunt");
                        }

                    }

                    
                }
            }
            

            
        }
    }

    /// <summary>
    /// Reports whether a hit should land: in game mode 0 it is true while airborne or when within
    /// 0.25 of the player's ground height; in any other mode it is false.
    /// </summary>
    public bool GolpeValido()
    {
        bool golpe = false;

        
            if(!jump)
            {
                if (player.GetComponent<PlayerControl>().ground + 0.25f > this.transform.position.y)
                {
                    if (player.GetComponent<PlayerControl>().ground - 0.25f < this.transform.position.y)
                    {
                        if (ControlDeNivel.GetComponent<ControlNivel>().GetMododeJuego() == 0)
                        {
                            golpe = true;
                        }
                        else
                        {
                            golpe = false;
                        }
                    }
                }
            }
            else if(ControlDeNivel.GetComponent<ControlNivel>().GetMododeJuego() == 0)
            {
                golpe = true;
            }      

        

        return golpe;
    }

    /// <summary>
    /// Counts 0.15 unit steps between the player's ground and the boss's ground: positive when the
    /// player stands higher, negative when lower, zero when equal. Player ground 1.0 and boss
    /// ground 0.5 give 0.65, 0.8, 0.95 and 1.1, so 4.
    /// </summary>
    private int GetSortingOrder() //Determina la prioridad de la capa para sortear
    {
        render = 0;
        subground = ground;
        subplayerGround = playerGround;

        if (playerGround > ground)
        {
            while (subplayerGround > subground)
            {
                subground += 0.15f;
                render += 1;
            }
        }

        else
        {
            while (subplayerGround < subground)
            {
                subground -= 0.15f;
                render -= 1;
            }
        }

        return render;
    }

    /// <summary>
    /// Spawns the puff effect at the boss's current position, unparented and unrotated.
    /// </summary>
    public void GeneratePuff()
    {
        Instantiate(PuffEffectYeah, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Shares the AudioSource used for the death sound, replacing its clip with the laugh.
    /// </summary>
    public void Burlate()
    {
        GetComponent<AudioSource>().clip = Risas;
        GetComponent<AudioSource>().Play();
    }

}
