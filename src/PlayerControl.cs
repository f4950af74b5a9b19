/*
 * Drives a beat-'em-up player character: it reads keyboard buttons, UI calls and an on-screen
 * joystick, moves the sprite inside the scene's vertical limits and the camera's side margins,
 * runs the jump, knockdown and death arcs, and applies damage from tagged enemy colliders. Update
 * turns input into shared fields (h, jump, the tap and run state, the button flags), and
 * FixedUpdate combines them with the vertical speed j into movement, animator parameters, landing
 * and revival. Awake must fetch the Animator before Start, which reads modifiers from the object
 * tagged TotalController and calls ReStart to find the camera, the level controller and the scene
 * limits. Life and energy events reach the level controller through SendMessage, and revival or
 * the death menu goes through GameController.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {


    /// <summary>
    /// Toggled only by Flip, together with the sign of localScale.x, so the two stay in step.
    /// </summary>
    [HideInInspector]
    public bool facingRight = true;
    /// <summary>
    /// Base speed that runSpeed is derived from: 1.2 times on a jump and 2 times when running, and
    /// reset to it by ResetSpeed and ReStart. With 4 this gives 4.8 for a jump and 8 for a run.
    /// </summary>
    public float maxSpeed = 4f;

    public string horizontalAxis = "Horizontal";
    public string verticalAxis = "Vertical";

    public float jumpForce = 1f;
    /// <summary>
    /// Factor applied to a rising j on each physics step; the descent uses 0.97 divided by it, so
    /// with 0.95 a falling j grows by about 1.021 per step.
    /// </summary>
    public float decreaseJump = 0.95f;
	/// <summary>
	/// Size of j below which a rising arc turns into a descent; it is also the starting descent
	/// speed and the value that ControlCaida clamps to.
	/// </summary>
	public float limiteSuperiorSalto = 0.3f;

    /// <summary>
    /// SonidoPunno picks from indices 0 and 1 and SonidoPatada from 2 and 3, so the array needs at
    /// least four clips.
    /// </summary>
    public AudioClip[] sonidosGolpes = new AudioClip[4];

    /// <summary>
    /// Set to true at the start of every FixedUpdate and cleared there when a keyboard axis is
    /// held, so the on-screen joystick steers only while no key is pressed.
    /// </summary>
    public bool screenJoystick = true;

    /// <summary>
    /// Scales only the walk and run movement vector in FixedUpdate; the knockdown arc uses its own
    /// fixed factor of 2.5.
    /// </summary>
    public float runSpeed;
    /// <summary>
    /// While true, FixedUpdate skips steering and counts ContStopMovement up to 0.9 s, then clears
    /// this flag again.
    /// </summary>
    public bool StopMovement;
    /// <summary>
    /// Feet height: copied from position.y on each grounded step and left alone while airborne, so
    /// landing is measured against take-off height. FixedUpdate clamps it to the scene limits.
    /// </summary>
    public float ground;

    /// <summary>
    /// Requested knockdown (set on death, BossKick or Weapon); fall below latches when the
    /// knockdown starts and is cleared only by resetFall.
    /// </summary>
    public bool falling;
    private bool fall;
    /// <summary>
    /// Current health, starting at Originallife; once it reaches 0 or less, Update sends
    /// ReducirVida once and FixedUpdate starts a death knockdown.
    /// </summary>
    public float life;
    /// <summary>
    /// Super meter, from 0 to Originalenergy; Super needs it exactly full, which the clamp in
    /// IncreaseEnergy makes reachable.
    /// </summary>
    public float energy;

    /// <summary>
    /// Set when the arc turns downward; it enables the landing and JumpEnd checks and is cleared on
    /// each grounded step.
    /// </summary>
    private bool jumpEnd;
    public GameObject controlNivel;


    public int indicePersonaje;

    private Animator anim;
    /// <summary>
    /// True from take-off or knockdown until landing; while set it blocks a new jump, the super,
    /// vertical steering and all hit detection.
    /// </summary>
    public bool jump;


    public GameObject JumpDust;
    public GameObject FallDust;
    public GameObject FallDust2;
    public GameObject Dash;
    public GameObject SuperEffect;

    public int DineroTotal;
    bool crearDash = true;
    public GameObject[] DamageSounds;
    public GameObject BlockSound;
    public GameObject LandSound;
    public GameObject FallSound;
    public AudioClip DeathSound;
    public AudioClip[] HurtSound;


    /// <summary>
    /// Chooses the damage table OnTriggerEnter2D applies to the common enemy tags; other values
    /// take damage only from the boss, projectile and weapon tags.
    /// </summary>
    public int numPlayer;
    /// <summary>
    /// Materials swapped onto the SpriteRenderer as a hit flash: Blocking for a guarded hit while
    /// energy remains, Damage for a guarded hit with empty energy. FixedUpdate puts Original back
    /// after about 0.08 s.
    /// </summary>
    public Material Original;
    public Material Damage;
    public Material Blocking;

    /// <summary>
    /// Maximum health: SetTotalLife scales it in Start, and RegenLife, SumarVida and revival cap or
    /// reset life to it.
    /// </summary>
    public float Originallife = 100;
    public float Originalenergy = 200;

    /// <summary>
    /// Runs after Awake, so anim is already set; it needs scene objects tagged TotalController,
    /// MainCamera and LevelController.
    /// </summary>
    void Start()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        TotalControl.GetComponent<GameController>().SetLvlContr();
        healthModifier = TotalControl.GetComponent<GameController>().ReturnhealthModifier();
        superChargeModifier = TotalControl.GetComponent<GameController>().ReturnsuperChargeModifier();
        // Modifiers of 1 or less leave Originallife as it is. Because life is assigned after this,
        // the scaled value becomes the starting health.
        if (healthModifier > 1)
        {
            SetTotalLife();
        }
        ReStart();

        life = Originallife;
        energy = 0;
	}

    /// <summary>
    /// The stored object is read for its Joystick component whenever no key is held, so this must
    /// be called before the first physics step in which that happens.
    /// </summary>
    public void GetJoystick(GameObject JoysSup)
    {
        Joystick = JoysSup;
    }

    /// <summary>
    /// Maps modifier 2, 3, 4 and 5 to 1.25, 1.5, 1.75 and 2 times; for example 100 at modifier 3
    /// becomes 150. Other values change nothing. It multiplies in place, so every call compounds.
    /// </summary>
    private void SetTotalLife()
    {
        if(healthModifier == 2)
        {
            Originallife *= 1.25f;
        }
        else if(healthModifier == 3)
        {
            Originallife *= 1.5f;
        }
        else if(healthModifier == 4)
        {
            Originallife *= 1.75f;
        }
        else if(healthModifier == 5)
        {
            Originallife *= 2f;
        }
    }

    /// <summary>
    /// Double-tap state: buttonup counts seconds since the first Horizontal press while buttondown
    /// is set, tapCount counts the presses, and run marks running.
    /// </summary>
    float lastTapDeltaTime;
    float buttonup;
    bool buttondown;
    int tapCount;
    bool run;
    bool stopPunch;

    /// <summary>
    /// Used to keep the character off the outer 5% of the screen width on each side.
    /// </summary>
    new Camera camera;
    /// <summary>
    /// Seconds spent in the HitGround state: rising happens at 1 s and death handling at 4 s.
    /// </summary>
    float contadorLevantarse;
    float contadorResetMuerte;
    float ContStopMovement;
    /// <summary>
    /// Vertical range, read in ReStart, that both ground and steering are held within.
    /// </summary>
    float limiteSuperiorEscenario;
    float limiteInferiorEscenario;
    GameObject levelController;

    bool HorizontalButtonDown;
    bool VerticalButtonDown;

    /// <summary>
    /// Makes sure ReducirVida is sent only once per death; revival clears it.
    /// </summary>
    bool Lifeless = false;

    GameObject TotalControl;

    int healthModifier;
    int superChargeModifier;
    /// <summary>
    /// Guard flag: while set, steering is frozen and most hits cost energy instead of life.
    /// BossKick and Weapon hits force it off.
    /// </summary>
    bool Guardia = false;

    /// <summary>
    /// The string parameter is not read; only the call matters.
    /// </summary>
    public void GuardiaUp(string algo)
    {
        Guardia = true;
    }

    public void GuardiaDown(string algo)
    {
        Guardia = false;
        // Discards any Danno trigger the animator has not yet consumed.
        anim.ResetTrigger("Danno");
    }

   /// <summary>
   /// Fetches the Animator before Start and before any Update or GuardiaDown call uses it.
   /// </summary>
   void Awake () {

        anim = GetComponent<Animator>();

    }
    void Update()
    {
        // Pushed every frame, so the animator follows Guardia without a separate call.
        anim.SetBool("Guard", Guardia);
        // Lifeless limits this message to one per death.
        if (life <= 0 && !Lifeless)
        {
            levelController.SendMessage("ReducirVida");
            Lifeless = true;
        }

        // With only one tap, the tap state clears 6 s after the first press, so a later press
        // starts a fresh double-tap.
        if (buttondown)
        {
            buttonup += Time.deltaTime;

            if (buttonup > 6 && tapCount == 1)
            {
                tapCount = 0;
                buttondown = false;
                buttonup = 0f;
                run = false;
            }
        }

        VerticalButtonDown = Input.GetButton("Vertical");
        HorizontalButtonDown = Input.GetButton("Horizontal");

        // Same as jumpButton: j = jumpForce starts the arc, runSpeed becomes 1.2 times maxSpeed,
        // and dust is spawned at ground height unless knocked down.
        if (Input.GetButtonDown("Jump") && !jump)
        {
            jump = true;

            if (!fall) { Instantiate(JumpDust, new Vector3(transform.position.x, ground, 0f), Quaternion.identity); }

            j = jumpForce;
            runSpeed = maxSpeed * 1.2f;
        }


        // Snapped to +1 or -1; FixedUpdate reads the axis again for the actual move.
        if (HorizontalButtonDown)
        {
            h = Input.GetAxis("Horizontal");

            if (h > 0)
            {
                h = 1.0f;
            }
            else
            {
                h = -1.0f;
            }
        }
        else {

            h = 0;
        }


        // Refused while stopPunch is set near a landing or while knocked down. resetTriggers = 12
        // gives the animator 12 physics steps to consume the trigger, and attack freezes steering
        // unless running.
        if ((Input.GetButtonDown("Punch") && !stopPunch) && !fall)
        {
            anim.SetTrigger("Punch");
            resetTriggers = 12;
            if (!run) attack = true;
        }

        if ((Input.GetButtonDown("Kick") && !stopPunch) && !fall)
        {
            anim.SetTrigger("Kick");
            resetTriggers = 12;
            if (!run) attack = true;
        }

        // Keyboard version of Super(); it needs energy exactly equal to Originalenergy.
        if (Input.GetButtonDown("Super") && energy == Originalenergy && life > 0 && !jump)
        {
            anim.SetTrigger("Super");
            energy = 0;
            levelController.SendMessage("DeactivateSBoton");
        }

        //Animation Running
        if (!StopMovement)
        {
            // Counts Horizontal presses for the double-tap run. Debug.Log prints every tap.
            if (Input.GetButtonDown("Horizontal"))
            {
                tapCount++;
                Debug.Log("TapCount = " + tapCount);
                buttondown = true;

                // The second tap starts a run if buttonup minus the stored frame delta is under
                // 0.65 s; for example, a tap 0.4 s after the first qualifies. runSpeed 4 doubles
                // to 8, and only a result above 2.4 times maxSpeed (9.6) is cut back to 8.
                if (tapCount == 2 && buttonup - lastTapDeltaTime < 0.65f)
                {
                    run = true;
                    runSpeed *= 2;
                    if (runSpeed > maxSpeed * 2.4)
                    {
                        runSpeed = maxSpeed * 2f;
                    }
                }
                // The value subtracted from buttonup in the double-tap check.
                lastTapDeltaTime = Time.deltaTime;
            }

            // Letting go after two or more taps ends the run; a single tap is left to the 6 s
            // timeout in Update.
            if (Input.GetButtonUp("Horizontal") && tapCount > 1)
            {
                tapCount = 0;
                buttondown = false;
                buttonup = 0f;
                run = false;
            }
        }
    }

    /// <summary>
    /// 0 means no hit flash; a hit sets it to a small positive value and FixedUpdate counts it up.
    /// </summary>
    float damageCount = 0;

	/// <summary>
	/// Order of work: hit flash timer, ground clamp, death into knockdown, trigger countdown,
	/// clearing attack, knockdown arc, steering or the StopMovement timer, flipping, landing,
	/// JumpEnd, rising or death, and finally the Jump bool.
	/// </summary>
	void FixedUpdate () {

        if (damageCount > 0)
        {
            damageCount += Time.deltaTime;

            // 0.08 s after a flash starts, the sprite goes back to the Original material.
            if (damageCount > 0.08f)
            {
                damageCount = 0;
                gameObject.GetComponent<SpriteRenderer>().material = Original;
            }
        }

        // Keeps ground within the scene limits, so landing checks cannot use a height outside the
        // playfield.
        if (ground > limiteSuperiorEscenario)
        {
            ground = limiteSuperiorEscenario;
        }
        if (ground < limiteInferiorEscenario)
        {
            ground = limiteInferiorEscenario;
        }

        //Muere
        if (life <= 0 && !fall)
        {
            // Death turns into a knockdown unless one is already running.
            falling = true;
        }

        //Cambios entre joystick y input Axis
        screenJoystick = true;

        //Attack
        if (resetTriggers > 0)
        {
            // Counts down from 12; at 1 both attack triggers are cleared, so a press the animator
            // has not used within about 0.24 s at Unity's default 0.02 s step is dropped.
            if (resetTriggers == 1)
            {
                anim.ResetTrigger("Punch");
                anim.ResetTrigger("Kick");
            }

            resetTriggers--;
        }

        // attack holds steering frozen until layer 0 is back in standing, Walk or Run.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("standing") || anim.GetCurrentAnimatorStateInfo(0).IsName("Walk") || anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
        {
            attack = false;
        }

        //Fall

        if (falling)
        {
            // Latches the knockdown; the landing code clears falling but leaves fall set.
            fall = true;

            // A grounded knockdown starts with an upward j of 4; one that begins mid-jump keeps
            // the current j.
            if (!jump) j = 4f;

            if (life > 0)
            {
                anim.SetTrigger("Fall");
            }
            else
            {
                anim.SetTrigger("Fall");
            }

            // Marks the character airborne, so the shared landing code ends the knockdown too.
            jump = true;

            // Knockdown arc: j shrinks by 0.8 per step, 4, 3.2, 2.56 and so on down to 0.275. The
            // next step sets it to -0.3 and jumpEnd, and from then on it grows by 0.97/0.9, about
            // 1.078 per step: -0.323, -0.349 and onward.
            float temp = 0f;
            if (j > limiteSuperiorSalto) { temp = 0.8f; }
            if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto) { j = -limiteSuperiorSalto; jumpEnd = true; }
            if (j <= limiteSuperiorSalto) { temp = 0.97f / 0.9f; }
            j = j * temp;

            // Pushes the character 3.7 units against the way its x scale points.
            if (transform.localScale.x < 0) { h = 3.7f; }
            else h = -3.7f;

            Vector3 screenPos = camera.WorldToScreenPoint(gameObject.transform.position);

            // Stops the knockdown drift within 5% of either screen edge; for a 1920 px camera that
            // is 96 px.
            if (screenPos.x <= camera.pixelWidth * 0.05)
            {
                h = 0.0f;
            }

            if (screenPos.x >= camera.pixelWidth - (camera.pixelWidth * 0.05))
            {
                h = 0.0f;
            }

            // The knockdown moves at a fixed factor of 2.5, independent of runSpeed.
            Vector3 mov = (Vector3.right * h + Vector3.up * j) * 2.5f * Time.deltaTime;
            transform.position += mov;
        }

        //Animacion corriendo, Arriba, Andando y otros
        if (!StopMovement)
        {
            // Resets the freeze timer so the next StopMovement lasts the full 0.9 s.
            ContStopMovement = 0;
            if (!jump)
            {
                // Vertical steering only on the ground; it snaps the key axis to +1 or -1 and is 0
                // with no key held.
                if (VerticalButtonDown)
                {
                    screenJoystick = false;
                    j = Input.GetAxis("Vertical");

                    if (j > 0)
                    {
                        j = 1f;
                    }
                    else
                    {
                        j = -1f;
                    }
                }
                else { j = 0f; }

                // The joystick value replaces the key value and can be fractional.
                if (screenJoystick)
                {
                    j = Joystick.GetComponent<Joystick>().movimiento.y;
                }

                // ground follows the feet while grounded; clearing jumpEnd and stopPunch here ends
                // landing effects.
                ground = transform.position.y;
                jumpEnd = false;
                stopPunch = false;
            }
            else
            {
                // Jump arc with decreaseJump 0.95 and limit 0.3: from 1, j falls as 0.95^n and
                // stays above 0.3 for 24 steps (0.292 after the last). The next step sets j to
                // -0.3 and jumpEnd, then it grows by 0.97/0.95, about 1.021 per step. Attacks stay
                // cancelled while airborne.
                attack = false;
                float jTemp = 0;
                if (j > limiteSuperiorSalto) { jTemp = decreaseJump; }
                if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto) { j = -limiteSuperiorSalto; jumpEnd = true; }
                if (j <= limiteSuperiorSalto) { jTemp = (0.97f / (decreaseJump)); }
                j = j * jTemp;
            }

            // Horizontal steering is read again here, so Update's h only matters for the knockdown
            // and for flipping.
            if (HorizontalButtonDown)
            {
                screenJoystick = false;
                h = Input.GetAxis("Horizontal");

                if (h > 0)
                {
                    h = 1.0f;
                }
                else
                {
                    h = -1.0f;
                }
            }
            else
            {
                h = 0f;
            }

            if (screenJoystick)
            {
                h = Joystick.GetComponent<Joystick>().movimiento.x;
            }

            //Animacion correr
            if (j != 0 || h != 0)
            {
                // When running on the ground, runSpeed is forced to 2 times maxSpeed unless it
                // equals exactly 1.7 times maxSpeed; with maxSpeed 4, 6.8 is kept and any other
                // value becomes 8.
                if (run && !jump)
                {
                    anim.SetBool("Run", run);

                    if (runSpeed != maxSpeed * 1.7)
                    {
                        runSpeed = maxSpeed * 2f;
                    }
                }
                else
                {
                    anim.SetBool("Walk", true);
                    anim.SetBool("Run", run);
                }
            }
            else
            {
                anim.SetBool("Run", false);
                anim.SetBool("Walk", false);
            }

            // The scene-limit checks compare j with exactly -1 and 1, so they stop key input;
            // fractional joystick values are not compared.
            if (transform.position.y <= limiteInferiorEscenario && j == -1)
            {
                j = 0;
            }
            if (transform.position.y >= limiteSuperiorEscenario && j == 1)
            {
                j = 0;
            }

            Vector3 screenPos = camera.WorldToScreenPoint(gameObject.transform.position);

            // The same 5% edge margin as the knockdown, applied only to h of exactly -1 or 1.
            if (screenPos.x <= camera.pixelWidth * 0.05 && h == -1)
            {
                h = 0.0f;
            }

            if (screenPos.x >= camera.pixelWidth - (camera.pixelWidth * 0.05) && h == 1)
            {
                h = 0.0f;
            }

            // Diagonal input is not normalised: with runSpeed 4, pressing both axes moves about
            // 5.66 units per second.
            Vector3 movement = (Vector3.right * h + Vector3.up * j) * runSpeed * Time.deltaTime;

            // No move while attacking, knocked down, playing SuperAnim on layer 2 or guarding; the
            // animator flags above are still updated.
            if (!attack && !fall)
            {
                if (!anim.GetCurrentAnimatorStateInfo(2).IsName("SuperAnim"))
                {
                    if (!Guardia)
                    {
                        transform.position += movement;
                    }
                }
            }

        }
        else
        {
            // After 0.9 s of accumulated time the freeze ends by itself.
            ContStopMovement += Time.deltaTime;

            if (ContStopMovement >= 0.9)
            {
                ContStopMovement = 0;
                StopMovement = false;
            }
        }

        //Voltea cada vez que camina
        if (!falling)
        {
            // Skipped during a knockdown, so the push direction set from the x scale does not flip
            // the sprite.
            if (h > 0 && !facingRight)
            {
                Flip();
            }
            else if (h < 0 && facingRight)
            {
                Flip();
            }
        }

        //Animacion saltando y levantandose

        if (jumpEnd)
        {
            // Landing: within 0.2 of the take-off ground height. It ends the jump, plays the fall
            // or land sound, and plays the death clip when life is gone.
            if (ground + 0.2 >= this.transform.position.y)
            {
                jump = false;
                stopPunch = false;


                if (falling)
                {
                    anim.SetTrigger("HitGround");
                    Instantiate(FallSound, transform.position, Quaternion.identity);

                    if (life <= 0)
                    {
                        GetComponent<AudioSource>().clip = DeathSound;
                        GetComponent<AudioSource>().Play();
                    }
                }
                else
                {

                    Instantiate(LandSound, transform.position, Quaternion.identity);
                }

                // Landing dust only for normal jumps, since fall stays set after a knockdown.
                if (!fall) { Instantiate(FallDust, new Vector3(transform.position.x, ground, 0f), Quaternion.identity); }
                // Clearing falling here means a knockdown plays its HitGround trigger only once.
                falling = false;
            }

        }

        if (jumpEnd)
        {
            // Starts the JumpEnd animation within 2.2 of ground and blocks attacks until landing
            // clears stopPunch.
            if (ground + 2.2 >= this.transform.position.y)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("JumpEnd"))
                {
                    anim.SetTrigger("JumpEnd");
                    stopPunch = true;
                }
            }

        }

        // A knocked-down character with life left rises after 1 s in the HitGround state on layer
        // 1.
        if (anim.GetCurrentAnimatorStateInfo(1).IsName("HitGround") && life > 0)
        {
            contadorLevantarse += Time.deltaTime;

            if (contadorLevantarse >= 1f)
            {
                anim.SetTrigger("Rise");
                contadorLevantarse = 0;
                falling = false;
                anim.ResetTrigger("Fall");
                anim.ResetTrigger("HitGround");
            }

        }
        else if(anim.GetCurrentAnimatorStateInfo(1).IsName("HitGround") && life <= 0)
        {
            // After 4 s, a dead character is revived with full life if GameController still
            // reports lives and the level is not survival. contadorLevantarse is reset only on
            // revival, so the other branches run again on each step while the state lasts.
            if (contadorLevantarse < 4f)
            {
                contadorLevantarse += Time.deltaTime;
            }

            if (contadorLevantarse >= 4f)
            {
                if (TotalControl.GetComponent<GameController>().GetLife() > 0 && !Supervivencia())
                {
                    TotalControl.GetComponent<GameController>().ShowDeathMenu(false);
                    anim.SetTrigger("Rise");
                    contadorLevantarse = 0;
                    falling = false;
                    anim.ResetTrigger("Fall");
                    anim.ResetTrigger("HitGround");

                    life = Originallife;
                    energy = 0;
                    Lifeless = false;

                }
                else if (!Supervivencia())
                {
                    // No lives left outside survival mode: the death menu is shown.
                    TotalControl.GetComponent<GameController>().ShowDeathMenu(true);
                }
                else
                {
                    // In survival mode, death ends the run through ControlNivel.
                    levelController.GetComponent<ControlNivel>().survivalEnd();
                }
            }

        }

        // Sent last, so the animator sees whether this step ended or started a jump.
        anim.SetBool("Jump", jump);

    }

    /// <summary>
    /// Does nothing while fall is set, so the facing side stays fixed from knockdown until
    /// resetFall.
    /// </summary>
    void Flip()
    {
        if (!fall)
        {
            facingRight = !facingRight;
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
    }

    /// <summary>
    /// Flips only when the sign of the x scale disagrees with derecha (true means a positive
    /// scale).
    /// </summary>
    public void lookAt(bool derecha)
    {
        if (transform.localScale.x > 0)
        {
            if(!derecha) Flip();
        }
        else {
            if(derecha) Flip();
        }
    }
    /// <summary>
    /// Snaps j to plus or minus limiteSuperiorSalto, keeping its sign. From 0.3 the arc goes 0.306,
    /// then 0.291, then -0.3, so it turns into a descent within three steps.
    /// </summary>
    public void ControlCaida()
    {
        if (j > 0)
        {
            j = limiteSuperiorSalto;
        }
        else
        {
            j = -limiteSuperiorSalto;
        }
    }

    /// <summary>
    /// About 60% of calls (Random.value below 0.6) play clip 1, the rest play clip 0.
    /// </summary>
    public void SonidoPunno ()
    {
        float rand = Random.value;

        if(rand < 0.6)
        {
            GetComponent<AudioSource>().clip = sonidosGolpes[1];
        }
        else
        {
            GetComponent<AudioSource>().clip = sonidosGolpes[0];
        }

        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// About 60% play clip 2, the rest clip 3.
    /// </summary>
    public void SonidoPatada()
    {
        float rand = Random.value;

        if (rand < 0.6)
        {
            GetComponent<AudioSource>().clip = sonidosGolpes[2];
        }
        else
        {
            GetComponent<AudioSource>().clip = sonidosGolpes[3];
        }

        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// resetTriggers is the countdown FixedUpdate uses to clear attack triggers; attack freezes
    /// steering until the animator is back in a movement state.
    /// </summary>
    int resetTriggers;
    bool attack;
    /// <summary>
    /// UI entry point for an attack; ataque names the animator trigger. Unlike the keyboard path it
    /// does not check stopPunch.
    /// </summary>
    public void golpeBoton(string ataque)
    {
        if (!fall)
        {
            anim.SetTrigger(ataque);
            resetTriggers = 12;
            if (!run) attack = true;
        }
    }

    /// <summary>
    /// UI jump; only the exact command "Jump" starts it, with the same effects as the keyboard
    /// jump.
    /// </summary>
    public void jumpButton(string comando)
    {

        if(comando == "Jump" && !jump)
        {
            jump = true;

            if (!fall) { Instantiate(JumpDust, new Vector3(transform.position.x, ground, 0f), Quaternion.identity); }

            j = jumpForce;
            runSpeed = maxSpeed * 1.2f;
        }
    }

    /// <summary>
    /// On-screen joystick set by GetJoystick; its movimiento vector supplies h and j.
    /// </summary>
    GameObject Joystick;

    /// <summary>
    /// Shared horizontal and vertical speeds: Update, FixedUpdate and the public methods all write
    /// them, and FixedUpdate turns them into movement.
    /// </summary>
    float h;
    float j;

    /// <summary>
    /// Undoes the 1.2 or 2 times speed set by jumping or running.
    /// </summary>
    public void ResetSpeed()
    {
        runSpeed = maxSpeed;
    }

    /// <summary>
    /// Setting attack freezes steering until the animator returns to standing, Walk or Run.
    /// </summary>
    public void stopRunning()
    {
        run = false;
        attack = true;
        anim.SetBool("Run",false);
    }
    /// <summary>
    /// The only place fall is cleared; until it is called, flipping, attacks, dust and steering
    /// stay blocked after a knockdown.
    /// </summary>
    public void resetFall()
    {
        fall = false;
    }

    /// <summary>
    /// Hits count only while grounded. The damage depends on numPlayer and the collider's tag. A
    /// guarded hit with energy left costs energy instead of life; a guarded hit with no energy
    /// costs life and flashes Damage; an unguarded hit costs life and plays Danno.
    /// </summary>
    void OnTriggerEnter2D(Collider2D golpe)
    { 

         if (!jump)
        {
            // Damage per enemy tag for numPlayer 0: Pandillero 2, Ninja 3, Zombies 6, Soldiers 8,
            // Mobsters 11, generic 5.
            if (numPlayer == 0)
            {
                if (golpe.CompareTag("EnemyPunchPandillero") || golpe.CompareTag("EnemyKickPandillero"))
                {
                    if (Guardia)
                    {
						// Blocked: DecreaseEnergy takes 18 energy at the base modifier and clamps
						// at 0, the Blocking flash starts, and life is unchanged.
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 2;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        // Unguarded: no material flash; the Danno trigger shows the hit.
                        anim.SetTrigger("Danno");
                        life -= 2;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }
  
                if (golpe.CompareTag("EnemyPunchNinja") || golpe.CompareTag("EnemyKickNinja"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 3;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 3;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchZombies") || golpe.CompareTag("EnemyKickZombies"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 6;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 6;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchSoldiers") || golpe.CompareTag("EnemyKickSoldiers"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 8;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 8;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchMobsters") || golpe.CompareTag("EnemyKickMobsters"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 11;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 11;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunch") || golpe.CompareTag("EnemyKick"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 5;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 5;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }
            }
            // Damage per enemy tag for numPlayer 1: Pandillero 4, Ninja 1.5, Zombies 8, Soldiers
            // 6, Mobsters 11, generic 5.
            if (numPlayer == 1)
            {
                if (golpe.CompareTag("EnemyPunchPandillero") || golpe.CompareTag("EnemyKickPandillero"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 4;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 4;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchNinja") || golpe.CompareTag("EnemyKickNinja"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 1.5f;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 1.5f;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchZombies") || golpe.CompareTag("EnemyKickZombies"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 8;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 8;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchSoldiers") || golpe.CompareTag("EnemyKickSoldiers"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 6;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 6;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunchMobsters") || golpe.CompareTag("EnemyKickMobsters"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 11;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 11;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

                if (golpe.CompareTag("EnemyPunch") || golpe.CompareTag("EnemyKick"))
                {
                    if (Guardia)
                    {
						if(energy > 0)
						{
							DecreaseEnergy();
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Blocking;
							damageCount += Time.deltaTime;
							Instantiate(BlockSound, transform.position, Quaternion.identity);
						}
						else
						{
							life -= 5;
							levelController.SendMessage("DamageContadorReset");
							gameObject.GetComponent<SpriteRenderer>().material = Damage;
							damageCount += Time.deltaTime;
							Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
							GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
							GetComponent<AudioSource>().Play();
						}
                    }
                    else
                    {
                        anim.SetTrigger("Danno");
                        life -= 5;
                        levelController.SendMessage("DamageContadorReset");
                        Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                        GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                        GetComponent<AudioSource>().Play();
                    }
                }

            }

            // Boss punch applies to any numPlayer: 12 damage, with the same guard rules.
            if (golpe.CompareTag("BossPunch"))
            {
                if (Guardia)
                {
					if(energy > 0)
					{
						DecreaseEnergy();
						levelController.SendMessage("DamageContadorReset");
						gameObject.GetComponent<SpriteRenderer>().material = Blocking;
						damageCount += Time.deltaTime;
						Instantiate(BlockSound, transform.position, Quaternion.identity);
					}
					else
					{
						life -= 12;
						levelController.SendMessage("DamageContadorReset");
						gameObject.GetComponent<SpriteRenderer>().material = Damage;
						damageCount += Time.deltaTime;
						Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
						GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
						GetComponent<AudioSource>().Play();
					}
                }
                else
                {
                    anim.SetTrigger("Danno");
                    life -= 12;
                    levelController.SendMessage("DamageContadorReset");
                    Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                    GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                    GetComponent<AudioSource>().Play();
                }
            }

            // Projectile hits play no hurt voice, and an unguarded one plays no damage sound
            // either.
            if (golpe.CompareTag("Proyectil"))
            {
                if (Guardia)
                {
					if(energy > 0)
					{
						DecreaseEnergy();
						levelController.SendMessage("DamageContadorReset");
						gameObject.GetComponent<SpriteRenderer>().material = Blocking;
						damageCount += Time.deltaTime;
						Instantiate(BlockSound, transform.position, Quaternion.identity);
					}
					else
					{
						life -= 6;
						levelController.SendMessage("DamageContadorReset");
						gameObject.GetComponent<SpriteRenderer>().material = Damage;
						damageCount += Time.deltaTime;
						Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
					}
                }
                else
                {
                    anim.SetTrigger("Danno");
                    life -= 6;
                    levelController.SendMessage("DamageContadorReset");
                }
            }

            // BossKick ignores guard: 11 damage, guard dropped and a knockdown started.
            if (golpe.CompareTag("BossKick"))
            {
                life -= 11;
                falling = true;
                Guardia = false;
                levelController.SendMessage("DamageContadorReset");
                Instantiate(DamageSounds[Random.Range(0, DamageSounds.Length)], this.transform.position, Quaternion.identity);
                GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                GetComponent<AudioSource>().Play();

            }

            // Weapon hits ignore guard as well: 8 damage and a knockdown, with only the hurt voice
            // played.
            if (golpe.CompareTag("Weapon"))
            {
                falling = true;
                Guardia = false;
                life -= 8;
                levelController.SendMessage("DamageContadorReset");
                GetComponent<AudioSource>().clip = HurtSound[Random.Range(0, HurtSound.Length)];
                GetComponent<AudioSource>().Play();
            }

        }
    }

    /// <summary>
    /// Putting j at 0.1 inside the limit band makes the next airborne step set j to -0.3 and
    /// jumpEnd, starting the descent.
    /// </summary>
    public void resetearCaida()
    {
        j = 0.1f;
    }

    /// <summary>
    /// Setting tapCount to 2 and run mimics a completed double-tap. The dash effect is spawned once
    /// until DeactivateRun allows another.
    /// </summary>
    public void ActivateRun()
    {
        tapCount = 2;
        run = true;

        if(crearDash)
        {
            GameObject Vamp = Instantiate(Dash, new Vector3(transform.position.x, ground - 0.2f, 0f), Quaternion.identity);

            // Mirrors the dash when the player's x scale is below 1, which includes the flipped
            // negative scale.
            if (gameObject.transform.localScale.x < 1)
            {
                Vector3 theScale = Vamp.transform.localScale;
                theScale.x *= -1;
                Vamp.transform.localScale = theScale;
            }

            crearDash = false;
        }

    }
    public void DeactivateRun()
    {
        tapCount = 0;
        run = false;
        crearDash = true;
    }

    /// <summary>
    /// Adds a quarter of maximum health, capped; for example, life 120 of 150 becomes 157.5 and is
    /// cut to 150.
    /// </summary>
    public void RegenLife()
    {
        life += (Originallife / 4);
        if(life > Originallife)
        {
            life = Originallife;
        }
    }

    /// <summary>
    /// Flat 15 with no lower clamp; Update and FixedUpdate pick up a resulting death.
    /// </summary>
    public void ReducirLifeCaida()
    {
        life -= 15f;
    }

    /// <summary>
    /// Needs a full meter, life above 0 and the ground; it empties the meter and tells the level
    /// controller to hide the super button.
    /// </summary>
    public void Super()
    {
        if (energy == Originalenergy && life > 0 && !jump)
        {
            anim.SetTrigger("Super");
            energy = 0;
            levelController.SendMessage("DeactivateSBoton");
        }
    }

    /// <summary>
    /// Skipped during a knockdown, like the other dust effects.
    /// </summary>
    public void FallDustCreate()
    {
        if (!fall) { Instantiate(FallDust2, new Vector3(transform.position.x, ground, 0f), Quaternion.identity); }
    }

    public void IncreaseCounter()
    {
        levelController.SendMessage("ContadorIncrementar");
    }

    /// <summary>
    /// Gain per call: 1 at the base modifier, or 1.25, 1.5, 1.75 and 2 for modifiers 2 to 5. With
    /// Originalenergy 200 that is 200 calls at base and 100 at modifier 5.
    /// </summary>
    public void IncreaseEnergy()
    {
        if (superChargeModifier > 1)
        {
            if (superChargeModifier == 2)
            {
                energy += 1.25f;
            }
            else if (superChargeModifier == 3)
            {
                energy += 1.5f;
            }
            else if (superChargeModifier == 4)
            {
                energy += 1.75f;
            }
            else if (superChargeModifier == 5)
            {
                energy += 2f;
            }
            else
            {
                energy += 1f;
            }
        }
        else
        {
            energy++;
        }
        // Clamps to exactly Originalenergy so the equality test in Super can pass, and tells the
        // level controller to show the super button.
        if (energy >= Originalenergy)
        {
            energy = Originalenergy;
            levelController.SendMessage("ActivateSBoton");
        }
    }

    /// <summary>
    /// Block cost per call: 18 at the base modifier, or 14.4, 12, 10.2 and 9 for modifiers 2 to 5;
    /// the result is clamped at 0.
    /// </summary>
    public void DecreaseEnergy()
    {
        if (superChargeModifier > 1)
        {
            if (superChargeModifier == 2)
            {
                energy -= 14.4f;
            }
            else if (superChargeModifier == 3)
            {
                energy -= 12f;
            }
            else if (superChargeModifier == 4)
            {
                energy -= 10.2f;
            }
            else if (superChargeModifier == 5)
            {
                energy -= 9f;
            }
            else
            {
                energy -= 18f;
            }
        }
        else
        {
            energy -= 18f;
        }
        if (energy < 0)
        {
            energy = 0;
        }
    }

    public void GenerateSuperInEnemy(Vector3 Position)
    {
        Instantiate(SuperEffect, Position, Quaternion.identity);
    }

    /// <summary>
    /// Adds the given health, capped at Originallife; negative values are not clamped from below.
    /// </summary>
    public void SumarVida(float vidaExtra)
    {
        life += vidaExtra;
        if (life > Originallife)
        {
            life = Originallife;
        }
    }

    /// <summary>
    /// Coins go straight to GameController.
    /// </summary>
    public void SumarDinero(int dineroExtra)
    {
        TotalControl.GetComponent<GameController>().AddCoins(dineroExtra);
    }

    /// <summary>
    /// Looks up the camera and level controller and reads the vertical limits. The level controller
    /// must carry either ControlNivel or ControlNivelSur.
    /// </summary>
    public void ReStart()
    {
        runSpeed = maxSpeed;
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        levelController = GameObject.FindGameObjectWithTag("LevelController");
        ControlNivel nivel = levelController.GetComponent<ControlNivel>();
        ControlNivelSur nivelSur = levelController.GetComponent<ControlNivelSur>();
        // Unity's component-to-bool test picks ControlNivel when present and otherwise falls back
        // to ControlNivelSur.
        limiteSuperiorEscenario = nivel ? nivel.limiteSuperiorEscenario : nivelSur.limiteSuperiorEscenario;
        limiteInferiorEscenario = nivel ? nivel.limiteInferiorEscenario : nivelSur.limiteInferiorEscenario;
    }

    /// <summary>
    /// Only a street level runs survival; a Sur level has no survival mode.
    /// </summary>
    bool Supervivencia()
    {
        // The first check yields false when there is no ControlNivel, before survival is read.
        return levelController.GetComponent<ControlNivel>() && levelController.GetComponent<ControlNivel>().survival;
    }
}
