/*
 * Drives one enemy's movement and attacks with a three-state machine kept in comportamiento. State
 * 0 steers toward a slot beside the player chosen by direccion and kicks or punches on a random
 * timer. State 1 wanders in random 2–4 s steps inside the vertical limits and near the player;
 * after 8 s of wandering it switches to state 2. State 2 walks to 2 units beside the player,
 * punches once, and after 1.2 s returns to state 1. Positions change only while the animator is in
 * a walking or standing state, so attack and hit animations hold the enemy in place.
 */
using UnityEngine;

public class EnemigosIA : MonoBehaviour {

	//Variables
	GameObject player;
	Animator animPlayer;
	SpriteRenderer spriteRenderer;

	ControlNivel cNivel;
	/// <summary>
	/// Read in Start, so it must be assigned before the first frame; ControlNivel1 sets it right
	/// after Instantiate.
	/// </summary>
	public GameObject controlador;

	//Variables de comportamientos
	public float runSpeed = 2.0f;
	public bool walk;
	/// <summary>
	/// 1 keeps the enemy 1.3–1.8 units right of the player and 2 keeps it the same distance to the
	/// left; any other value makes CompareVector return false.
	/// </summary>
	public int direccion;
	public int comportamiento;
	bool enPosicion;
	float siguienteGolpe;
	public float minTimeDaño = 1f;
	public float maxTimeDaño = 3f;

	/// <summary>
	/// Time spent out of position; walking starts only once this passes esperaMovimiento, a random
	/// 0.4–0.8 s delay.
	/// </summary>
	float movimientopermitido;

	float esperaMovimiento;

	float x,y;
	float timeNextAction;
	bool stanby;
	public float limiteSuperiorEscenario;
	public float limiteInferiorEscenario;
	
	bool punchit;

	float cambiarComportamiento;

	ControladorEnemigo controlEnemigo;


	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		animPlayer = gameObject.GetComponent<Animator>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		cNivel = controlador.GetComponent<ControlNivel>();
		siguienteGolpe = Random.Range(minTimeDaño,maxTimeDaño);
		esperaMovimiento= Random.Range(0.4f,0.8f);

		controlEnemigo=GetComponent<ControladorEnemigo>();
	}
	
	void Update () {
		
		MaquinaDeEstados();
		// Gives wandering an 8 s limit; cambiarComportamiento is reset to 0 when state 2 hands
		// back to state 1.
		if(comportamiento==1){
			if(cambiarComportamiento<8){
				cambiarComportamiento+=Time.deltaTime;
			}else{
				comportamiento=2;
			}
		}
		
		//Animacion de los Verduleguero
		if(controlEnemigo.fall){
			// A falling enemy never shows the walk animation, whatever the state machine chose.
			walk=false;
		}
		animPlayer.SetBool("Walk", walk);
		
	}
	//Administracion de estados de los verduleguero
	void MaquinaDeEstados(){
		switch (comportamiento) {
		//Ataque automatico y busqueda de jugador 
		case 0:
			if(siguienteGolpe > 0){
				siguienteGolpe-= Time.deltaTime;
			}else{
				siguienteGolpe =  siguienteGolpe=Random.Range(minTimeDaño,maxTimeDaño);
				// The timer is reset even when the enemy is not standing, so a blocked attack
				// waits a whole new interval.
				if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing")  ){
					float DamageRandom = Random.value ;
					if(DamageRandom<.5){
						animPlayer.SetTrigger("Kick");}else{
						animPlayer.SetTrigger("Punch");}}}
			// The target y is the player's ground value rather than its transform y.
			enPosicion = CompareVector(gameObject.transform.position, new Vector3(player.transform.position.x,player.GetComponent<PlayerControl>().ground,player.transform.position.z), direccion);
			if(!enPosicion){
				movimientopermitido+=Time.deltaTime;
				if(movimientopermitido>esperaMovimiento){
					walk=true;
					animPlayer.ResetTrigger("Fall");
					animPlayer.SetBool("Backwards", false);
				}else{
					walk=false;
				}}else{
				walk=false;
				movimientopermitido=0;
			}
			// si la animacion pada de la del IDLE o WALK y la condicion enPosicion es falsa, ejecuta  transform.Translate vector3.
			if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") ){
				if(walk){      
					x = 0;	
					if(direccion == 1){
						// x stays 0 inside the band and otherwise aims at offset 1.6. Example:
						// player at 0, enemy at 5, direccion 1: x = 0 - 5 + 1.6 = -3.4, then
						// clamped to -1, so it walks left.
						if(transform.position.x > player.transform.position.x + 1.8f ||  transform.position.x < player.transform.position.x +1.3f){    	
							x=(player.transform.position.x -transform.position.x)+1.6f;}}else if(direccion == 2){
								if(transform.position.x < player.transform.position.x - 1.8f || transform.position.x > player.transform.position.x - 1.3f){
									x=(player.transform.position.x -transform.position.x)-1.6f;}}
					y = (player.GetComponent<PlayerControl>().ground-transform.position.y);
					if((x) >0){
						x=1.0f;}else if((x) <0){
							x=-1.0f;}
					// y inside ±0.5 keeps its raw value, so the enemy slows as it nears the ground
					// line.
					if(y > 0.5){
						y=1;}else if (y <-0.5){
							y=-1;}
					Vector3 MX = ((Vector3.right *x )+ (Vector3.up*y))*runSpeed*Time.deltaTime;
					transform.position+= MX;}}
			break;//FIN ATAQUE AUTOMATICO
		//Movimiento aleatorio
		case 1:
			if(timeNextAction <= 0){
				animPlayer.ResetTrigger("Fall");
				animPlayer.ResetTrigger("Danno");
				timeNextAction = Random.Range(2.0f, 4.0f);
				// Toggling stanby alternates standing and walking periods.
				stanby = !stanby;
				walk = !stanby;
				x = Random.Range(-2.0f, 2.0f);
				y = Random.Range(-2.0f, 2.0f);
				
				while(x==y){
					y=Random.Range(-1.5f, 1.5f);
				}
				
				// Pushes small components out of ±0.3; for example x = -0.2 becomes 0.6.
				if(x > -0.3f && x < 0.3f){x+=0.8f;}
				if(y > -0.3f && y < 0.3f){y+=0.8f;}
				
				// Reflects the chosen direction at the vertical limits and keeps the enemy within
				// 5 units of the player horizontally.
				if(transform.position.y <= limiteInferiorEscenario  && y<0  ) {
					y=-y;
				}
				
				if(transform.position.y >= limiteSuperiorEscenario  && y>0 ) {
					y=-y;
				}
				
				if (transform.position.x < player.transform.position.x - 5.0f && x < 0){
					x=-x;
				}
				
				if (transform.position.x > player.transform.position.x + 5.0f && x > 0){
					x=-x;
				}
				
				
			}
			timeNextAction -= Time.deltaTime;
			if(!stanby){
				// Reaching a limit mid-walk stops the enemy and zeroes timeNextAction, forcing a
				// new draw next frame.
				if(transform.position.y <= limiteInferiorEscenario && y<0  ) {y=0;timeNextAction=0;walk=false;}
				if(transform.position.y >= limiteSuperiorEscenario && y>0  ) {y=0;timeNextAction=0;walk=false;}
				
				// Backwards is set when the enemy moves away from the player.
				if (x < 0){
					if(player.transform.position.x > transform.position.x){
						animPlayer.SetBool("Backwards", true);
					}else{
						animPlayer.SetBool("Backwards", false);
					}
				}
				if (x > 0){
					if(player.transform.position.x < transform.position.x){
						animPlayer.SetBool("Backwards", true);
					}else{
						animPlayer.SetBool("Backwards", false);
					}
				}
				
				Vector3 MX = ((Vector3.right *x )+ (Vector3.up*y))*runSpeed*Time.deltaTime;
				// si la animacion pada de la del IDLE o WALK  y la condicion walk es  true,, ejecuta  transform.Translate vector3 
				if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")|| animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB") ){ 
					transform.position+= MX;
					print ("Walking");}}//FIN DEL MOVIMIENTO ALEATORIO
			break;
		case 2:
			// Step size of 3 units per second.
			float ris = 3.0f * Time.deltaTime;
			if(!punchit){
				Vector3 Seek;
				if(player.transform.position.x > transform.position.x){
					Seek = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0), ris);
					// MoveTowards returns the target itself once it is within one step, so this
					// equality marks arrival.
					if(Seek != new Vector3(player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0)){
						walk=true;
						timeNextAction=0;
						animPlayer.SetBool("Backwards", false);
					}else{
						walk=false;
						punchit=true;
					}
					//Script obtenida del manual de Unity, funciona como caminar hacia un punto.
					
					if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
						transform.position=Seek;}
				}else{
					Seek = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0), ris);
					if(Seek != new Vector3(player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0)){
						walk=true;
						timeNextAction=0;
						animPlayer.SetBool("Backwards", false);
					}else{
						walk=false;
						punchit=true;
					}
					//Script obtenida del manual de Unity, funciona como caminar hacia un punto.
					
					if(animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
						transform.position=Seek;}
				}
			}else{
				// timeNextAction was zeroed during the approach, so Punch fires only on the first
				// frame after arrival.
				if(timeNextAction==0){
					animPlayer.SetTrigger("Punch");
				}
				timeNextAction+=Time.deltaTime;
				if(timeNextAction>1.2f){
					comportamiento=1;
					punchit=false;
					timeNextAction=0;
					cambiarComportamiento=0;
					// With stanby true, the next toggle in state 1 starts a walk.
					stanby=true;
				}
				
			}
			
			break;
		}
	}
	
	//Con esto se comparan las coordenadas para ver si esta alineado en eje "x" y  eje "y"
	bool CompareVector(Vector3 Enemigo, Vector3 Player, int direccion){
		switch (direccion){
		case 1:
			if(Enemigo.x > Player.x + 1.8f ||  Enemigo.x < Player.x +1.3f){
				return false;}
			if(Enemigo.y > Player.y + 0.15f ||  Enemigo.y < Player.y -0.15f){
				return false;}
			return true;
		case 2:
			if(Enemigo.x < Player.x - 1.8f || Enemigo.x > Player.x - 1.3f){
				return false;}
			if(Enemigo.y > Player.y + 0.15f ||  Enemigo.y < Player.y -0.15f){
				return false;}
			return true;
		default: return false;
		}
	}
}
