/*
 * Drives an enemy through two behaviours selected by comportamiento: in mode 1 it wanders
 * randomly, alternating between standing and walking, and in mode 2 it approaches a point two
 * units beside the player at the player's ground height and then kicks or punches. Update runs the
 * state machine each frame, switches from mode 1 to mode 2 after tiempoCambioComportamiento
 * seconds, and passes the walk flag to the Animator. The ControladorEnemigo component on the same
 * object supplies the fall flag, which stops walking and sends an attacking enemy back to mode 1.
 */
using UnityEngine;

public class Suit_Yellow_IA : MonoBehaviour {

	float cambiarComportamiento;
	/// <summary>
	/// Seconds to spend in mode 1 before attacking; cambiarComportamiento counts up toward this
	/// value.
	/// </summary>
	float tiempoCambioComportamiento = 5;

    public float runSpeed = 2.0f;
    public float minTimeDaño = 1.0f;
    public float maxTimeDaño = 3.0f;

	private Animator animPlayer;
	private GameObject player;
    private SpriteRenderer spriteRenderer;
	private ControlNivel cNivel;

    private float siguienteGolpe;
    private float esperaMovimiento;

	float timeNextAction;
	bool stanby;
	bool punchit;
	float x;
	float y;

	ControladorEnemigo controlEnemigo;

	public int comportamiento;
	public GameObject controlador;

	public bool walk;

	public float limiteSuperiorEscenario;
	public float limiteInferiorEscenario;

    
    void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
		cNivel = controlador.GetComponent<ControlNivel>();
        siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = Random.Range(0.4f, 0.8f);

		controlEnemigo = GetComponent<ControladorEnemigo>();
	}

    void Update()
    {

		MaquinaDeEstados();
		if (comportamiento == 1) {
			if (cambiarComportamiento < tiempoCambioComportamiento) {
				cambiarComportamiento += Time.deltaTime;
			} else {
				comportamiento = 2;
			}
		}
        
		if (controlEnemigo.fall) {
			walk = false;
		}

		animPlayer.SetBool ("Walk",walk);
	}

	void MaquinaDeEstados() {
		switch(comportamiento) {

			case 1: //Inactivo Movimiento Aleatorio

				// Each new action lasts a random 1 to 2 seconds and flips stanby, so walking and
				// standing phases alternate.
				if (timeNextAction <= 0) {
					animPlayer.ResetTrigger ("Fall");
					animPlayer.ResetTrigger ("Danno");
					timeNextAction = Random.Range (1f, 2f);
					stanby = !stanby;
					walk = !stanby;
					x = Random.Range (-2f, 2f);
					y = Random.Range (-2f, 2f);
					// Keeps x and y different by drawing y again from a narrower range.
					while (x == y) {
						y = Random.Range (-1.5f, 1.5f);
					}
					// Moves small components away from zero, so x = -0.1 becomes 0.7 and the walk
					// never crawls along one axis.
					if (x > -0.3f && x < 0.3f) {
						x += 0.8f;
					}
					if (y > -0.3f && y < 0.3f) {
						y += 0.8f;
					}
					// Turns the step back toward the play area at the stage's vertical limits and
					// within 5 units of the player horizontally.
					if (transform.position.y <= limiteInferiorEscenario && y < 0) {	
						y = -y;
					}
					if (transform.position.y >= limiteSuperiorEscenario && y > 0) {
						y = -y;
					}
					if (transform.position.x < player.transform.position.x - 5 && x < 0) {
						x = -x;
					}
					if (transform.position.x > player.transform.position.x + 5 && x > 0) {
						x = -x;
					}
				}
				timeNextAction -= Time.deltaTime;

				if (stanby == false) {
					// If the enemy reaches a limit mid-walk, vertical motion stops and
					// timeNextAction = 0 forces a new action on the next frame.
					if (transform.position.y <= limiteInferiorEscenario && y < 0) {	
						y = 0;
						timeNextAction = 0;
					}
					if (transform.position.y >= limiteSuperiorEscenario && y > 0) {
						y = 0;
						timeNextAction = 0;
					}
					// Backwards is true when the enemy moves away from the player.
					if (x < 0) {
						if (player.transform.position.x > transform.position.x) {
							animPlayer.SetBool ("Backwards", true);
						} else {
							animPlayer.SetBool ("Backwards", false);
						}
					}
					if (x > 0) {
						if (player.transform.position.x < transform.position.x) {
							animPlayer.SetBool ("Backwards", true);
						} else {
							animPlayer.SetBool ("Backwards", false);
						}
					}

					Vector3 velocity = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
					// Movement applies only in the standing and walk animator states, so the enemy
					// does not slide during other animations.
					if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("standing") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Walk") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("WalkB")) {
						transform.position += velocity;
					}
				}
				break;
			case 2: //Activo Ataca
				// The enemy closes in at 3.5 units per second, and MoveTowards never overshoots
				// the target.
				float app = 3.5f * Time.deltaTime;
				if (punchit == false) {
					Vector3 pos;
					if (player.transform.position.x > transform.position.x) {
						// Once pos equals the target beside the player, walking stops and punchit
						// starts the attack phase.
						pos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x-2, player.GetComponent<PlayerControl>().ground, 0), app);
						if (pos != new Vector3(player.transform.position.x-2, player.GetComponent<PlayerControl>().ground, 0)) {
							walk = true;
							timeNextAction = 0;
							animPlayer.SetBool("Backwards", false);
						} else {
							walk = false;
							punchit = true;
							timeNextAction = 0;
						}
						if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("standing") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							transform.position = pos;
						}
					} else {
						pos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x+2, player.GetComponent<PlayerControl>().ground, 0), app);
						if (pos != new Vector3(player.transform.position.x+2, player.GetComponent<PlayerControl>().ground, 0)) {
							walk = true;
							timeNextAction = 0;
							animPlayer.SetBool("Backwards", false);
						} else {
							walk = false;
							punchit = true;
							timeNextAction = 0;
						}
						if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("standing") || animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Walk")) {
							transform.position = pos;
						}
					}
				} else {
					// Because timeNextAction is reset to 0 on arrival, the random kick or punch
					// trigger fires only on the first frame of the attack phase.
					if (timeNextAction == 0) {
						float n = Random.value;
						if (n < 0.5) {
							animPlayer.SetTrigger("Kick");
						} else {
							animPlayer.SetTrigger ("Punch");
						}
					}
					timeNextAction += Time.deltaTime;
					// After 0.7 seconds the enemy returns to wandering with a reset timer, so the
					// next attack comes after another full tiempoCambioComportamiento.
					if (timeNextAction > 0.7) {
						comportamiento = 1;
						punchit = false;
						timeNextAction = 0;
						cambiarComportamiento = 0;
						stanby = true;
					}
				}
					
				// A fall interrupts the attack and leaves the timer half full, for example 2.5 of
				// 5 seconds, while timeNextAction = 2 holds off the next wander action for 2
				// seconds.
				if (controlEnemigo.fall) {
					comportamiento = 1;
					cambiarComportamiento = tiempoCambioComportamiento / 2;
					timeNextAction = 2;
					punchit = false;
					stanby = true;

					Debug.Log ("CAYENDO");
				}
				break;
			default:
				break;

		}
	}
}
