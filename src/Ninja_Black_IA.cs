/*
 * Drives a ground enemy through three behaviours held in comportamiento: 0 lines up with the
 * player's height, 1 wanders near the player, and 2 runs beside the player and punches or kicks.
 * Update runs the state machine each frame, then counts time spent in state 1 and switches to the
 * attack when that time runs out. Position changes only while the animator is in a standing,
 * walking or running state, so other animations hold the enemy in place. A fall reported by
 * ControladorEnemigo cancels walking and aborts an attack.
 */
using UnityEngine;


public class Ninja_Black_IA : MonoBehaviour
{
	public int comportamiento;
	public GameObject controlador;

	public bool walk;
	public bool run;

	/// <summary>
	/// Seconds spent in state 1. It is reset when the state is entered, so by default an attack
	/// starts 4.5 seconds after wandering begins.
	/// </summary>
	private float cambiarComportamiento;
	private float tiempoCambioComportamiento = 4.5f;

    public float runSpeed = 2.0f;

	private Animator animPlayer;
	private GameObject player;

	private SpriteRenderer spriteRenderer;
	private ControlNivel cNivel;

	public float limiteSuperiorEscenario;
	public float limiteInferiorEscenario;

	public GameObject ObjetoLanzable;
	public GameObject PuntoDeOrigen;
	public float minTimeDaño=1;
	public float maxTimeDaño=3;
	private float siguienteGolpe;
	private float esperaMovimiento;
	private float timeNextAction;
	private bool stanby;
	private bool punchit;

	private float x;
	private float y;

	private ControladorEnemigo controlEnemigo;


	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		animPlayer = gameObject.GetComponent<Animator>();
		spriteRenderer = GetComponent<SpriteRenderer>();

		cNivel = controlador.GetComponent<ControlNivel>();
		siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
		// Drawn but not read.
		esperaMovimiento = Random.Range(1f,1.4f);

		controlEnemigo = GetComponent<ControladorEnemigo>();

	}

	void Update()
	{
		
		MaquinaDeEstados();
		

		if (comportamiento == 1){
            
			// Once the timer passes tiempoCambioComportamiento, both branches below set the attack
			// state 2.
			if (cambiarComportamiento < tiempoCambioComportamiento){
				cambiarComportamiento += Time.deltaTime;
            }else{
               
                if (Random.Range(0f, 0.99f) < 0.49f)
                {
                   comportamiento = 2;
                    
                }
                else{
                     comportamiento = 2;
                   
                }

            }

		}

        // This runs after the state machine, so a fall overrides the walk flag set this frame.
        if (controlEnemigo.fall){
            walk = false;
        }

		animPlayer.SetBool("Walk", walk);
		animPlayer.SetBool("Run",run);

	}

	void MaquinaDeEstados(){
		switch(comportamiento){
			case 0:
				float step = 4.0f * Time.deltaTime;
				// Moves only vertically toward the player's y at 4 units per second, keeping x and
				// setting z to 0.
				Vector3 nuevaPosicion = Vector3.MoveTowards(transform.position,new Vector3(transform.position.x, player.transform.position.y,0f), step);
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")){
                        transform.position = nuevaPosicion;
                    }
				walk = true;

				// On reaching the player's height, the enemy enters state 1 with its timers at 0.
				// stanby starts false, so the first toggle puts the enemy into a pause.
				if (nuevaPosicion == new Vector3(transform.position.x, player.transform.position.y,0f)){
					comportamiento = 1;
					stanby = false;
					timeNextAction = 0f;
					cambiarComportamiento = 0.0f;
					walk = false;
				}
			break;
			case 1:

				// Every 1.8 to 3 seconds the enemy alternates between standing still and walking
				// in a fresh random direction. walk follows the non-standby phase.
				if (timeNextAction<=0){
					animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    timeNextAction = Random.Range(1.8f,3.0f);
               
                    

					stanby = !stanby;
					walk = !stanby;
					x = Random.Range(-2.0f,2.0f);
					y = Random.Range(-2.0f,2.0f);
                    while(x == y){
                        y = Random.Range(-1.5f,1.5f);
                    }
					// Components near zero are pushed up by 0.8, so x = 0.1 becomes 0.9 and x =
					// -0.2 becomes 0.6.
					if (x>-0.3 && x<0.3){
						x = x + 0.8f;
					}
					if (y>-0.3 && y<0.3){
						y = y + 0.8f;
					}

					// A direction is reflected if it would push further past a vertical limit, or
					// farther than 5 units from the player on x.
					if(transform.position.y <= limiteInferiorEscenario && y<0){
						y = -y;
					}
					if(transform.position.y >= limiteSuperiorEscenario && y>0){
						y = -y;
					}
					if (transform.position.x < player.transform.position.x - 5f && x<0){
						x= -x;
					}
					if (transform.position.x > player.transform.position.x + 5f && x>0){
						x= -x;
					}


				}
				timeNextAction -= Time.deltaTime;

				if (!stanby){
					// Reaching a vertical limit mid-walk stops vertical motion and zeroes the
					// timer, so the next frame toggles into standby with a new draw.
					if(transform.position.y <= limiteInferiorEscenario && y<0){
						y = 0;
                        timeNextAction = 0f;
					}
					if(transform.position.y >= limiteSuperiorEscenario && y>0){
						y = 0;
                        timeNextAction = 0f;
					}

					// "Backwards" is set when the horizontal direction points away from the
					// player, for example x < 0 while the player is to the right.
					if (x<0) {
						if(player.transform.position.x > transform.position.x) {
							animPlayer.SetBool("Backwards", true);
						}
						else {
							animPlayer.SetBool("Backwards", false);
						}
						
					}
					if (x>0) {
						if(player.transform.position.x < transform.position.x) {
							animPlayer.SetBool("Backwards", true);
						}
						else {
							animPlayer.SetBool("Backwards", false);
						}
						
					}
					
					// With x = 2, y = 0.9 and runSpeed 2, the enemy moves at (4, 1.8) units per
					// second.
					Vector3 movimiento = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
                    if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")){
                        transform.position += movimiento;
                    }
				}



			break;
			case 2:
				float steps = 9.0f * Time.deltaTime;
				walk = false;
                float PlayerGround;
                
                PlayerGround = player.GetComponent<PlayerControl>().ground;

                if (!punchit){
                    if (player.transform.position.x > transform.position.x){
                     
                        // The target is 2 units on the enemy's own side of the player, on the
                        // player's ground line. MoveTowards at 9 units per second lands on it
                        // exactly, which sets punchit.
                        Vector3 nuevaPositionattak = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2, PlayerGround, 0), steps); 
                        if (nuevaPositionattak != new Vector3(player.transform.position.x -2, PlayerGround, 0)){
                            run = true;
                            timeNextAction = 0;
                            animPlayer.SetBool("Backwards", false);
                        }
						else{
							run = false;
                            punchit = true;
                            timeNextAction = 0f;
						}
                        if ((animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Run"))){
                            transform.position = nuevaPositionattak;
                        }
                    }
                    else{
                        Vector3 nuevaPositionattak = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2, PlayerGround, 0), steps); 
                        if (nuevaPositionattak != new Vector3(player.transform.position.x + 2, PlayerGround, 0)){
                            run = true;
                            timeNextAction = 0;
                            animPlayer.SetBool("Backwards", false);
                        }
						else{
							run = false;
                            punchit = true;
                            timeNextAction = 0f;
						}
                        if ((animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Run"))){
                            transform.position = nuevaPositionattak;
                        }
                    }
                    
                }
				else{
					// timeNextAction is 0 on the first frame after arrival, so one Kick or Punch
					// trigger (50/50) fires before the timer counts up.
					if(timeNextAction == 0){
						if ( Random.value < 0.5){
							animPlayer.SetTrigger("Kick");
						}else{
							animPlayer.SetTrigger("Punch");
						}
					}
					timeNextAction += Time.deltaTime;
					// After 1.2 seconds the enemy returns to state 1 and the countdown to the next
					// attack restarts.
					if (timeNextAction > 1.2f){
						comportamiento = 1;
						punchit = false;
                        timeNextAction = 0f;
                        cambiarComportamiento = 0;
                        stanby = true;
					}
				}
                // A fall sends the enemy back to wandering with half the countdown already spent
                // (2.25 s by default). It then stands still for 2 seconds before walking.
                if(controlEnemigo.fall){
                    comportamiento = 1;
                    cambiarComportamiento = tiempoCambioComportamiento/2;
                    timeNextAction = 2;
                    punchit=false;
                    stanby=true;
                    run=false;
                    Debug.Log("CAYENDO");
                }
			break;
			
		}
	}

	/// <summary>
	/// Spawns ObjetoLanzable at PuntoDeOrigen's position with no rotation.
	/// </summary>
	public void GenerarKunai(){
		Instantiate(ObjetoLanzable, PuntoDeOrigen.transform.position, Quaternion.identity);
	}  
}
