/*
 * Drives one beat-'em-up enemy through a state machine that advances once per physics step.
 * OnTriggerEnter2D and GolpeCabeza set punch/kick flags, and FixedUpdate consumes them: it applies
 * damage through ReducirVida and picks a reaction from the player's current animation state
 * (uppercut launch, slam drop, round-kick knockdown). Vertical motion is not done by a physics
 * body; the transform is moved directly from the factors h and j, and ground records the last
 * grounded height so a landing can be detected. Once death is set and iniciarMuerte has been
 * called, the sprite blinks, the level controller is notified, a random coin is spawned and the
 * object is destroyed.
 */
using UnityEngine.UI;
using UnityEngine;

public class ControladorEnemigo : MonoBehaviour
{


	/// <summary>
	/// Height of the last grounded position. It is rewritten every step while not jumping and
	/// serves as the landing threshold and the dust spawn height.
	/// </summary>
	public float ground;

	[HideInInspector]
	public bool facingRight = true; 
	public GameObject controlador;
	/// <summary>
	/// These three indices are passed unchanged to the level controller's MuerteEnemigo when the
	/// enemy is removed.
	/// </summary>
	public int numeroEnemigo;
	public int NumeroEnEscenario;
	public int numeroEnArreglo;
	public float maxSpeed = 4f;
	public float jumpForce = 1f;
	public float decreaseJump = 0.95f;
	/// <summary>
	/// Threshold on j where the arc turns over. A j strictly inside plus or minus this value is
	/// snapped to its negative and marks the jump as ending.
	/// </summary>
	public float limiteSuperiorSalto = 0.3f;
	public float timeStop = 0.2f;
	public float incrementoAtaque = 0.5f;
	public float vida = 100f;
	public bool fall = false;
	public bool jump = false;
	public GameObject FallDust;
	public GameObject[] Monedas;
	public GameObject FallSound;
	/// <summary>
	/// A falsy cNivel makes death reporting use the ControlNivelSur component on the same
	/// controller object instead.
	/// </summary>
	private ControlNivel cNivel;
	private bool jumpEnd = false;

	/// <summary>
	/// False during the short hit-stop after an airborne hit. While it is false the arc is frozen
	/// and timeDecrease counts down.
	/// </summary>
	private bool movementattack = true;
	private Animator anim;
	private Animator animPlayer;
	private GameObject player;
	private SpriteRenderer spriteRenderer;
	private bool fly = false;
	/// <summary>
	/// Vertical and horizontal velocity factors, multiplied by a speed and deltaTime each step to
	/// move the transform directly.
	/// </summary>
	private float j = 0f;
	private float h = 0f;
	private float pausa;
	private bool punch = false;
	private bool kick = false;
	private float timeDecrease = 0f;
	/// <summary>
	/// Extra horizontal drift added for each airborne hit. It is reset to zero whenever the enemy
	/// is not jumping.
	/// </summary>
	private float backEnemy = 0f;
	private bool death = false;
	private float rangoLevantar = 0f;
	private float contadorLevantar = 0f;
	private bool onGround = false;
	/// <summary>
	/// Zero until iniciarMuerte starts the blink. After that it counts sprite toggles, and once it
	/// passes 10 the enemy is removed.
	/// </summary>
	private int contadorMuerte = 0;
	private int contadorDesaparecer = 0;
	private bool slaming;
	private bool launch = false;
	private Camera camera;
	private bool rebotar = false;
	private GameObject TotalControl;
	private int dificultad;

	/// <summary>
	/// Upgrade levels read from GameController. They scale kick and punch damage in ReducirVida and
	/// super-move damage in OnTriggerEnter2D.
	/// </summary>
	private int punchModifier, kickModifier, superPowerModifier;

	void Start() {
		TotalControl = GameObject.FindGameObjectWithTag ("TotalController");
		dificultad = TotalControl.GetComponent<GameController>().Dificultad;
		punchModifier = TotalControl.GetComponent<GameController> ().ReturnpunchModifier();
		kickModifier = TotalControl.GetComponent<GameController> ().ReturnkickModifier();
		superPowerModifier = TotalControl.GetComponent<GameController> ().ReturnsuperPowerModifier();
		// An out-of-range difficulty is treated as 1 and reset on the GameController.
		if (dificultad < 0 || dificultad > 2) {
			dificultad = 1;
			TotalControl.GetComponent<GameController>().ResetDificulty();
		}
		// Easy halves and hard doubles the starting health, so 100 becomes 50 or 200.
		if (dificultad == 0) {
			vida = vida / 2;
		} else if (dificultad == 2) {
			vida = vida * 2;
		}
		player = GameObject.FindGameObjectWithTag ("Player");
		animPlayer = player.GetComponent<Animator> ();
		spriteRenderer = GetComponent<SpriteRenderer> ();
		cNivel = controlador.GetComponent<ControlNivel> ();
		camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
		this.gameObject.transform.parent = GameObject.FindGameObjectWithTag ("LevelController").transform;
	}


	void FixedUpdate ()
	{
		// Hits flagged by the trigger handlers are applied here as 9 base damage. ReducirVida runs
		// before the flags are cleared because it reads them to choose the modifier.
		if (punch || kick) {
			ReducirVida (9f);
			punch = false;
			kick = false;
			// A round kick knocks the enemy down. The animator is reset but keeps the death flag,
			// and fall plus onGround starts the bounce block further below with j at 4.
			if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick 0")) {
				anim.Rebind ();		
				anim.SetBool ("Death", death);
				launch = false;
				fall = true;
				onGround = true;
				j = 4;
			}
			// On the ground only an uppercut starts the arc; in the air a slam or a hit-stop
			// applies instead.
			if (!jump) {
				if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Uper") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Uper 0")) {
					jump = true;
					j = jumpForce;
				}
			} else {
				if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam 0")) {
					player.GetComponent<PlayerControl> ().resetearCaida ();
					// A slam multiplies the current horizontal drift by 8 and forces a steep drop to the ground.
					h = h * 8;
					j = -5;
					jumpEnd = true;
					Debug.Log ("H = " + h + " J = " + j);
					slaming = true;
					if (vida > 0) {
						anim.SetTrigger ("Fall");
					}
				}
				// An ordinary airborne hit freezes both this enemy and the player for timeStop
				// seconds, unless a slam is under way.
				if (movementattack && !slaming) {
					movementattack = false;	
					timeDecrease = timeStop;
					player.GetComponent<PlayerControl> ().StopMovement = true;
				}
			}
		}
		// Turns toward the player by flipping the x scale, except while dead or in Fall, so a
		// downed body keeps its facing.
		if (!death && !anim.GetCurrentAnimatorStateInfo(0).IsName("Fall")) {
			if (player.transform.position.x > this.transform.position.x) {
				if (this.transform.localScale.x < 0) {
					Vector3 theScale = this.transform.localScale;
					theScale.x *= -1;
					this.transform.localScale = theScale;
				}
			}
			if (player.transform.position.x < this.transform.position.x) {
				if (this.transform.localScale.x > 0) {
					Vector3 theScale = this.transform.localScale;
					theScale.x *= -1;
					this.transform.localScale = theScale;
				}
			}
		} else {
			// While blinking, the sprite toggles every 6 steps and contadorMuerte rises by one.
			// Starting from 1, it passes 10 after 60 steps.
			if (contadorMuerte > 0) {
				contadorDesaparecer++;
				if (contadorDesaparecer == 6) {
					contadorDesaparecer = 0;
					spriteRenderer.enabled = !spriteRenderer.enabled;
					contadorMuerte++;
				}
				if (contadorMuerte > 10) {
					if (cNivel) {
						cNivel.MuerteEnemigo (numeroEnemigo, numeroEnArreglo,NumeroEnEscenario);
					} else {
						controlador.GetComponent<ControlNivelSur> ().MuerteEnemigo (numeroEnemigo, numeroEnArreglo,NumeroEnEscenario);
					}
					// The int overload of Random.Range excludes its upper bound, so any index of
					// Monedas can be drawn.
					int numeroAleatorio = Random.Range (0, Monedas.Length);
					Instantiate (Monedas [numeroAleatorio], this.gameObject.transform.position, Quaternion.identity);
					Destroy (this.gameObject);
					contadorMuerte = 0;
				}
			}
		}
		if (jump) {
			if (movementattack) {
				if (!slaming) {
					// Rising, j is multiplied by decreaseJump; once inside the limit it becomes
					// the negative limit and then grows by 0.97/decreaseJump. With the defaults, 1
					// goes to 0.95, then 0.9025, and so on down to about 0.28, then -0.3, then
					// about -0.306.
					float decrease = 0.0f;
					if (j > limiteSuperiorSalto) {
						decrease = decreaseJump;
					}
					if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto) {
						j = -limiteSuperiorSalto;
						jumpEnd = true;
					}
					if (j <= limiteSuperiorSalto) {
						decrease = 0.97f / decreaseJump;
					}
					j = j * decrease;
				}
			
				// Drift is opposite to the side the enemy faces and widens by backEnemy with each
				// airborne hit, for example 0.1 + 0.5 = 0.6 after one hit.
				if (this.transform.localScale.x < 0) {
					h = 0.1f + backEnemy;
				} else {
					h = -0.1f + -backEnemy;
				}
				Vector3 vel = (Vector3.right * h + Vector3.up * j) * maxSpeed;
				this.transform.position = this.transform.position + vel * Time.deltaTime;
			} else {
				// When the hit-stop expires, the player is released, knock-back grows, and j is
				// snapped to the limit with its own sign, so the arc resumes next to its turning
				// point.
				timeDecrease -= Time.deltaTime;
				if (timeDecrease <= 0f) {
					movementattack = true;
					player.GetComponent<PlayerControl> ().StopMovement = false;
					player.GetComponent<PlayerControl>().ControlCaida ();
					backEnemy += incrementoAtaque;
					if (!slaming) {
						if (j > 0) {
							j = limiteSuperiorSalto;
						} else {
							j = -limiteSuperiorSalto;
						}
					}
				}
			}	
		}else{
			ground = this.transform.position.y;
			backEnemy = 0f;
			jumpEnd = false;
			// Reaching zero health while grounded pops the body up with j at 2 through the
			// onGround and death bounce block below.
			if (vida == 0 && !death) {
				death = true;
				anim.SetBool ("Death", true);
		
				onGround = true;
				j = 2;
				GetComponent<AudioSource> ().Play ();
			}
		}
		// A landing counts within 0.2 above the recorded ground and clears all air state. Zero
		// health turns the landing into death; otherwise Fall plays.
		if (jumpEnd) {
			if (ground + 0.2 >= this.transform.position.y) {
				onGround = false;
				jump = false;
				jumpEnd = false;
				slaming = false;
				rebotar = false;
				launch = false;
				fall = false;
				if (vida == 0 && !death) {
					death = true;
					anim.SetBool ("Death", true);
					Instantiate (FallSound, this.transform.position, Quaternion.identity);
					GetComponent<AudioSource> ().Play ();
				} else {
					anim.SetTrigger ("Fall");
				}
			}
		}
		// While launched, the enemy slides horizontally away from the player at 10 times maxSpeed
		// until its screen x is within 5% of either edge, where it bounces with j at 3.
		if (launch) {
			if (!rebotar) {
				anim.SetBool ("Throw", true);
				Vector3 posicionCamara = camera.WorldToScreenPoint(this.gameObject.transform.position);
				if (posicionCamara.x <= (camera.pixelWidth * 0.05)) {
					rebotar = true;
					j = 3;
					onGround = true;
					anim.SetBool ("Throw", false);
				}
				if (posicionCamara.x >= (camera.pixelWidth - (camera.pixelWidth * 0.05))) {
					rebotar = true;
					j = 3;
					onGround = true;
					anim.SetBool ("Throw", false);
				}
				if (this.transform.position.x > player.transform.position.x ) {
					Vector3 vel = (Vector3.right * 10 + Vector3.up * 0) * maxSpeed;
					this.transform.position = this.transform.position + vel * Time.deltaTime;
				} else {
					Vector3 vel = (Vector3.right * (-10) + Vector3.up * 0) * maxSpeed;
					this.transform.position = this.transform.position + vel * Time.deltaTime;
				}
			} else {
				// The bounce arc multiplies j by 0.8 while rising and by about 1.078 while
				// falling, using a fixed 2.5 speed scale instead of maxSpeed.
				jump = true;
				float decrease = 0.0f;
				if (j > limiteSuperiorSalto) {
					decrease = 0.8f;
				}
				if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto) {
					j = -limiteSuperiorSalto;
					jumpEnd = true;
				}
				if (j <= limiteSuperiorSalto) {
					decrease = 1.0777779f;
				}
				j = j * decrease;
				if (this.transform.localScale.x < 0) {
					h = -2.5f + backEnemy;
				} else {
					h = 2.5f + -backEnemy;
				}
				Vector3 vel = (Vector3.right * h + Vector3.up * j) * 2.5f;
				this.transform.position = this.transform.position + vel * Time.deltaTime;
			}
			
		}
		// Knockdown and death bounce use the same arc as the launch bounce, with horizontal drift
		// in the opposite direction.
		if (((onGround && fall) || (onGround && death))){
			jump = true;
			float decrease = 0.0f;
			if (j > limiteSuperiorSalto) {
				decrease = 0.8f;
			}
			if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto) {
				j = -limiteSuperiorSalto;
				jumpEnd = true;
			}
			if (j <= limiteSuperiorSalto) {
				decrease = 1.0777779f;
			}
			j = j * decrease;
			if (this.transform.localScale.x < 0) {
				h = 2.5f + backEnemy;
			} else {
				h = -2.5f + -backEnemy;
			}
			Vector3 vel = (Vector3.right * h + Vector3.up * j) * 2.5f;
			this.transform.position = this.transform.position + vel * Time.deltaTime;
		}

		// While lying in Fall, a random delay of 0.5 to 3 seconds is drawn once, and Get Up fires
		// when the timer reaches it. Leaving Fall resets the timer.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Fall") && !death) {
			if (rangoLevantar == 0) {
				rangoLevantar = asignarRango ();
			} 
			contadorLevantar += Time.deltaTime;
			if (contadorLevantar >= rangoLevantar) {
				anim.SetTrigger ("Get Up");
				anim.ResetTrigger ("Danno");
				rangoLevantar = 0;
				rebotar = false;
				launch = false;
			}
		} else {
			contadorLevantar = 0;
		}
		anim.SetBool ("Jump", jump);
	}

	/// <summary>
	/// Awake runs before Start, so anim is already set for the first trigger or step.
	/// </summary>
	void Awake()
	{
		anim = GetComponent<Animator> ();
	}


	void OnTriggerEnter2D(Collider2D golpe)
	{
		// A grounded enemy only registers a hit within 0.25 of the player's ground height, that
		// is, in the same lane. An airborne one always registers it.
		if (!jump) {
			if (player.GetComponent<PlayerControl> ().ground + 0.25f > this.transform.position.y) {
				if (player.GetComponent<PlayerControl> ().ground - 0.25f < this.transform.position.y) {
					if (golpe.CompareTag ("Punch")) {
						anim.SetTrigger ("Danno");
						punch = true;
					}
					if (golpe.CompareTag ("Kick")) {
						anim.SetTrigger ("Danno");
						kick = true;
					}
				}
			}
		} else {
			// In the air, the hurt trigger is withheld during the player's slam or round kick, so
			// those reactions play instead.
			if ((golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick"))) {
				if (!animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam") &&  !animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam 0")) {
					if (!animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick") &&  !animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick 0")) {
						anim.SetTrigger ("Danno");
					} else {
						anim.ResetTrigger ("Danno");
					}
				} else {
					anim.ResetTrigger ("Danno");
				}
			}
			if (golpe.CompareTag ("Punch")) {
				punch = true;
			}
			if (golpe.CompareTag ("Kick")) {
				kick = true;
			}
		}
		// The super move, read from animator layer 2, knocks the enemy down like a round kick and
		// deducts 25 to 50 health by level without going through ReducirVida. A level outside 1 to
		// 5 deducts nothing.
		if (animPlayer.GetCurrentAnimatorStateInfo (2).IsName ("SuperAnim")) {
			anim.Rebind ();
			anim.SetBool ("Death", death);
			launch = false;
			fall = true;
			onGround = true;
			j = 4;
			player.GetComponent<PlayerControl> ().GenerateSuperInEnemy (this.gameObject.transform.position);
			if (superPowerModifier == 1) {
				vida -= 25f;
			} else if (superPowerModifier == 2) {
				vida -= 31f;
			} else if (superPowerModifier == 3) {
				vida -= 38f;
			} else if (superPowerModifier == 4) {
				vida -= 44f;
			} else if (superPowerModifier == 5) {
				vida -= 50f;
			}
			// Clamping to exactly zero matters because death is detected with vida == 0.
			if (vida < 0) {
				vida = 0;
			}
		}
	}

	/// <summary>
	/// Uses the kick modifier if kick is set, otherwise the punch one. Levels 2 to 5 multiply by
	/// 1.25 up to 2, and any other level leaves the damage unchanged; for example 9 at level 3
	/// becomes 13.5.
	/// </summary>
	public void ReducirVida(float reduccion)
	{	
		if (kick) {
			if (kickModifier == 2) {
				reduccion *= 1.25f;
			} else if (kickModifier == 3) {
				reduccion *= 1.50f;
			} else if (kickModifier == 4) {
				reduccion *= 1.75f;
			} else if (kickModifier == 5) {
				reduccion *= 2f;
			}
		} else if (punch) {
			if (punchModifier == 2) {
				reduccion *= 1.25f;
			} else if (punchModifier == 3) {
				reduccion *= 1.50f;
			} else if (punchModifier == 4) {
				reduccion *= 1.75f;
			} else if (punchModifier == 5) {
				reduccion *= 2f;
			}
		}
		vida -= reduccion;
		if (vida < 0) {
			vida = 0;
		}
	}

	private float asignarRango ()
	{
		// The float overload, so the delay can be anywhere from 0.5 to 3 seconds.
		return Random.Range (0.5f, 3);
	}

	public void iniciarMuerte()
	{
		// Starts the blink only after death, and only once; repeat calls have no effect.
		if (death && contadorMuerte == 0) {
			contadorMuerte++;
		}
	}

	public void GolpeCabeza()
	{
		// Acts like a punch trigger but with a wider lane tolerance of 0.4.
		if (!jump) {
			if (player.GetComponent<PlayerControl> ().ground + 0.4f > this.transform.position.y) {
				if (player.GetComponent<PlayerControl> ().ground - 0.4f < this.transform.position.y) {
					anim.SetTrigger ("Danno");
					punch = true;
				}
			}
		} else {
			if (!animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam") &&  !animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Slam 0")) {
				if (!animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick") &&  !animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("RoundKick 0")) {
					anim.SetTrigger ("Danno");
				} else {
					anim.ResetTrigger ("Danno");
				}
			} else {
				anim.ResetTrigger ("Danno");
			}
			punch = true;
		}
	}

	public bool GolpeValido()
	{
		// Only reports whether a hit would count, using the widest lane tolerance of 0.55;
		// airborne enemies always qualify.
		bool result = false;
		if (!jump) {
			if (player.GetComponent<PlayerControl> ().ground + 0.55f > this.transform.position.y) {
				if (player.GetComponent<PlayerControl> ().ground - 0.55f < this.transform.position.y) {
					result = true;
				}
			}
		} else {
			result = true;
		}
		return result;
	}
	public void FallDustCreate()
	{
		// Dust appears at the recorded ground height under the current x, not at the body's
		// height.
		Instantiate (FallDust, new Vector3(this.transform.position.x,ground,0f), Quaternion.identity);
	}
}
