/*
 * Runs a reduced enemy that faces the player, draws in front of or behind them by height, and
 * jumps when an uppercut lands while it is grounded in the player's lane. Update moves it every
 * frame, while OnTriggerEnter2D only plays the hurt trigger and starts the arc. No health or death
 * is tracked.
 */
using UnityEngine.UI;
using UnityEngine;

public class ControladorEnemigoCopia : MonoBehaviour
{
	public float ground;

	[HideInInspector]
	public bool facingRight = true; 

	public float maxSpeed = 4f;
	public float jumpForce = 1f;
	public float decreaseJump = 0.95f;
	public float limiteSuperiorSalto = 0.3f;
	public float timeStop = 0.2f;
	private bool movementattack = true;
	private bool jump = false;
	private bool jumpEnd = false;
	private Animator anim;
	private Animator animPlayer;
	private GameObject player;
	private SpriteRenderer spriteRenderer;
	private bool fly = false;
	private float j = 0f;
	private float h = 0f;
	private float pausa;

	void Start() {
		player = GameObject.FindGameObjectWithTag ("Player");
		animPlayer = player.GetComponent<Animator> ();
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}


	void Update ()
	{
		// An enemy above the player draws behind them at order -1; one below draws in front at
		// order 1.
		if (player.transform.position.y < this.transform.position.y) {
			spriteRenderer.sortingOrder = -1;
		} else {
			spriteRenderer.sortingOrder = 1;
		}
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
		// Same shrink-then-grow arc as the main enemy controller, but without knock-back and
		// integrated per frame in Update.
		if (jump) {
			if (movementattack) {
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
				if (this.transform.localScale.x < 0) {
					h = 0.1f;
				} else {
					h = -0.1f;
				}
				Vector3 vel = (Vector3.right * h + Vector3.up * j) * maxSpeed;
				this.transform.position = this.transform.position + vel * Time.deltaTime;
			}

		} else {
			ground = this.transform.position.y;
			jumpEnd = false;
		}
		// Landing within 0.2 above the recorded ground ends the jump.
		if (jumpEnd) {
			if (ground + 0.2 >= this.transform.position.y) {
				jump = false;
				jumpEnd = false;

			}
		}
	}

	void Awake()
	{
		anim = GetComponent<Animator> ();
	}


	void OnTriggerEnter2D(Collider2D golpe)
	{
		bool golpeado = false;
		if (!jump) {
			// The lane check uses the player's transform height with a 0.25 tolerance.
			if (player.transform.position.y + 0.25f > this.transform.position.y) {
				if (player.transform.position.y - 0.25f < this.transform.position.y) {
					if (golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick")) {
						anim.SetTrigger ("Danno");
						golpeado = true;
					}
				}
			}
		} else {
			if (golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick")) {
				anim.SetTrigger ("Danno");
			}
		}
		if (animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Uper") ||  animPlayer.GetCurrentAnimatorStateInfo (0).IsName ("Uper 0")) {
			// An uppercut only launches the enemy from the ground, and only with a hit in its lane,
			// so a launch in the air does not restart the arc.
			if (golpeado) {
				jump = true;
				j = jumpForce;
			}
		}
	}
}
