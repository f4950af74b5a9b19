using UnityEngine;

/// <summary>
/// Clase del Control de Mark
/// </summary>
public class MarkControl : MonoBehaviour {

	/// <summary>
	/// El objeto del Player
	/// </summary>
	private GameObject player;
	
	/// <summary>
	/// Controlador del Mark
	/// </summary>
	private Animator anim;
	
	/// <summary>
	/// Renderer de Mark
	/// </summary>
	private SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// La camara de juego
	/// </summary>
	private Camera camera;
	
	/// <summary>
	/// Para saber si Mark fue golpeado
	/// </summary>
	private bool damage;
	
	/// <summary>
	/// El nivel de vida de Mark
	/// </summary>
	private int MarkLife;
	
	/// <summary>
	/// Vida de Mark
	/// </summary>
	public int OriginalLife;
	
	/// <summary>
	/// Valor H
	/// </summary>
	private float h;
	
	/// <summary>
	/// Para saber si Mark esta saltando
	/// </summary>
	public bool jump;
	
	/// <summary>
	/// Valor J
	/// </summary>
	private float j=3f;
	
	/// <summary>
	/// Para saber que el salto acabo
	/// </summary>
	private bool jumpEnd;
	
	/// <summary>
	/// El tiempo para levantarse
	/// </summary>
	private float levantar;
	
	/// <summary>
	/// El piso actual
	/// </summary>
	public float ground;
	
	/// <summary>
	/// Si puede hacer un punch
	/// </summary>
	private bool punchit;
	
	/// <summary>
	/// Si puede correr
	/// </summary>
	private bool run;
	
	/// <summary>
	/// Si puede caminar
	/// </summary>
	private bool walk;
	
	/// <summary>
	/// Los movimientos de objetos
	/// </summary>
	private Vector3 movimientos;
	
	/// <summary>
	/// Si se ha hecho el movimientod e slash
	/// </summary>
	private bool slashon;
	
	/// <summary>
	/// Para saber se hizo algún movimiento con un grenade
	/// </summary>
	private bool grenadeOn;
	
	/// <summary>
	/// El límite aleatorio del grenade
	/// </summary>
	private int RandomLowLimit;
	
	/// <summary>
	/// Último grenado lanzado
	/// </summary>
	private int GrenadeLast=150;
	
	/// <summary>
	/// El tiempo de cambio de estado
	/// </summary>
	private float changeState;
	
	/// <summary>
	/// El estado anterior
	/// </summary>
	private int estadoPrevio;
	
	/// <summary>
	/// El nivel de Mark
	/// </summary>
	public int estadoMark;//    X  0 normal 1 grenade 2run to slash  3run to punch 4 run to gun 5 run to portal    6 Damage   7   undead -levantarse    8 dead   9 bullet
	
	/// <summary>
	/// El objeto del punto de origen
	/// </summary>
	public GameObject PuntoDeOrigen;
	
	/// <summary>
	/// El objeto a lanzar(grenade)
	/// </summary>
	public GameObject ObjetoALanzar;
	
	/// <summary>
	/// El objeto lanzable(bullet)
	/// </summary>
	public GameObject ObjetoLanzable;
	
	/// <summary>
	/// Los Teletransportadores
	/// </summary>
	public GameObject[] Teleporter;
	
	/// <summary>
	/// El control del nivel
	/// </summary>
	public GameObject ControlDeNivel;
	
	/// <summary>
	/// Sombra
	/// </summary>
	public GameObject Sombra;
	
	/// <summary>
	/// Si fue impactado por un Fall
	/// </summary>
	private bool MarkFall;
	
	/// <summary>
	/// El objeto de la barra de vida
	/// </summary>
	public GameObject LifeBar;
	
	/// <summary>
	/// El sonido de disparo de arma(Sonido de Flame)
	/// </summary>
	public GameObject GunSound;
	
	/// <summary>
	/// El tiempo para proceder al siguiente estado
	/// </summary>
	public float tiempoSiguienteAccion=3f;
	
	/// <summary>
	/// El sound de muerte
	/// </summary>
	public AudioClip DeathSound;

	/// <summary>
	/// Para saber se eligió una fuga
	/// </summary>
	bool ChooseRunTo;
	
	/// <summary>
	/// El número de transporte al que va
	/// </summary>
	int transportToGo;
	
	/// <summary>
	/// El Sound de reto
	/// </summary>
	public AudioClip Reto;
	
	/// <summary>
	/// Si recibió la primera Fall
	/// </summary>
	private bool Primera;
	
	/// <summary>
	/// Si recibió la segunda Fall
	/// </summary>
	private bool Segunda;
	
	/// <summary>
	/// Si recibió la tercera Fall
	/// </summary>
	private bool Tercera;
	
	/// <summary>
	/// El piso del Player
	/// </summary>
	private float playerGround;
	
	/// <summary>
	/// Piso de Player
	/// </summary>
	private float subplayerGround;
	
	/// <summary>
	/// El piso
	/// </summary>
	private float subground;
	
	/// <summary>
	/// Que renderice en orden Z
	/// </summary>
	private int render;
	
	/// <summary>
	/// El Control del nivel
	/// </summary>
	private GameObject levelController;
	
	/// <summary>
	/// Controlador total
	/// </summary>
	private GameObject TotalControl;
	
	/// <summary>
	/// La dificultad
	/// </summary>
	private int dificultad;
	
	/// <summary>
	/// El modificador del Punch
	/// </summary>
	private int punchModifier;
	
	/// <summary>
	/// El modificador del kick
	/// </summary>
	private int kickModifier;
	
	
	/// <summary>
	/// El límite superior de salto
	/// </summary>
	public float limiteSuperiorSalto = 0.3f;

	/// <summary>
	/// Reads difficulty and hit modifiers from the persistent controller; an out-of-range
	/// difficulty is forced to 1 and the stored value reset, so life scaling below always sees 0, 1
	/// or 2.
	/// </summary>
	void Start () {
		TotalControl = GameObject.FindGameObjectWithTag("TotalController");
		dificultad = TotalControl.GetComponent<GameController>().Dificultad;
		punchModifier = TotalControl.GetComponent<GameController>().ReturnpunchModifier();
		kickModifier = TotalControl.GetComponent<GameController>().ReturnkickModifier();
		if(dificultad < 0 || dificultad > 2){
			dificultad = 1;
			TotalControl.GetComponent<GameController>().ResetDificulty();
		}
		// Difficulty 0 halves and 2 doubles the inspector life before it is copied into MarkLife;
		// with OriginalLife 200 that gives 100, 200 or 400.
		if(dificultad == 0){
			OriginalLife = OriginalLife / 2;
		}else if (dificultad == 2){
			OriginalLife = OriginalLife *2;
		}
		MarkLife = OriginalLife;
		player = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent<Animator>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		playerGround = player.GetComponent<PlayerControl>().ground;
		levelController = GameObject.FindGameObjectWithTag("LevelController");
	}
	
	/// <summary>
	/// Método de Update
	/// </summary>
	void Update () {
		// Integer percentage for the bar: 150 of 200 left gives 150 * 100 / 200 = 75. OriginalLife
		// must not be 0 here or the division throws.
		LifeBar.GetComponent<BossEnergy>().health = MarkLife * 100 / OriginalLife;
	}

	/// <summary>
	/// El fixedUpdate
	/// </summary>
	void FixedUpdate () {
		// The state machine runs before the ground and sorting refresh, so sorting uses the
		// position it just moved to but the player ground read on the previous step.
		MaquinaDeEstados();	
		playerGround = player.GetComponent<PlayerControl>().ground;
		
		spriteRenderer.sortingOrder = GetSortingOrder();
		Sombra.GetComponent<ClonSombraGenerico>().CheckJump(jump);
		Sombra.GetComponent<ClonSombraGenerico>().GiveSortingOrder(spriteRenderer.sortingOrder);
		// Ground only follows the current y while not airborne, so a fall arc always lands back on
		// the height it left from.
		if(!jump){
			ground = this.transform.position.y;
		}
		
		// The idle timer only grows in state 0; past 8 seconds in game mode 2 it starts the gun
		// approach, otherwise past 3 seconds it starts the slash chase.
		if(estadoMark == 0){
			changeState += Time.deltaTime;
			
		}
		if(ControlDeNivel.GetComponent<ControlNivel>().GetMododeJuego() == 2){
			if(changeState > 8f){
				estadoMark = 4;
				changeState = 0f;
			}
		}else{
			if(changeState > 3f){
				estadoMark = 2;
				changeState = 0f;
			}
		}
		
		// The marks are 75, 50 and 25 percent of OriginalLife, rounded down; with OriginalLife 150
		// the 75% mark is 112. Each flag makes its knockdown fire once.
		if(MarkLife < OriginalLife * 75 / 100 && !Primera){
			estadoMark = 6;
			changeState = 0f;
			Primera = true;
		}
		if(MarkLife < OriginalLife * 50 / 100 && !Segunda){
			estadoMark = 6;
			changeState = 0f;
			Segunda = true;
		}
		if(MarkLife < OriginalLife * 25 / 100 && !Tercera){
			estadoMark = 6;
			changeState = 0f;
			Tercera = true;
		}
		// A life at or below zero triggers the final knockdown.
		if(MarkLife <= 0 && !MarkFall){
			estadoMark = 6;
			changeState = 0f;
			MarkFall = true;
		}
	}
	#region maquinaDeEstados
	/// <summary>
	/// Maquina de estados
	/// </summary>
	void MaquinaDeEstados(){
		switch (estadoMark){
		case 0:
			// Faces the player by flipping the sign of localScale.x; the sprite faces right when x
			// is positive.
			if(player.transform.position.x > this.transform.position.x){
					if(this.transform.localScale.x < 0){
						Vector3 scala = this.transform.localScale;
						scala.x *= -1;
						this.transform.localScale = scala;
					}
				}
				if(player.transform.position.x < this.transform.position.x){
					if(this.transform.localScale.x > 0){
						Vector3 scala = this.transform.localScale;
						scala.x *= -1;
						this.transform.localScale = scala;
					}
				
			}
			if(damage){
				anim.SetTrigger("Damage");
				damage = false;
			}
			break;
			
		case 1:
			// The Grenade trigger is set once per entry; grenadeOn is cleared by GrenadeControl or
			// by a hit.
			if(grenadeOn == false){
				anim.SetTrigger("Grenade");	
				grenadeOn = true;
			}
			if(player.transform.position.x > this.transform.position.x){
				if(this.transform.localScale.x < 0){
					Vector3 scala = this.transform.localScale;
					scala.x *= -1;
					this.transform.localScale = scala;
				}
			}
			if(player.transform.position.x < this.transform.position.x){
				if(this.transform.localScale.x > 0){
					Vector3 scala = this.transform.localScale;
					scala.x *= -1;
					this.transform.localScale = scala;
				}
				
			}
				// A hit during the grenade state knocks Mark down and resets the grenade odds back
				// to their start.
				if(damage){
					estadoMark = 6;
					GrenadeLast = 100;
					RandomLowLimit = 0;
					grenadeOn = false;
				}
			break;
			
		case 2:
			// Runs at 11 units per second to 2 units beside the player on the player's ground;
			// exact vector equality works because MoveTowards returns the target itself once
			// within reach.
			float velocity = 11 * Time.deltaTime;
			anim.SetBool("Run",run);
			if(punchit==false){
				if(player.transform.position.x > this.transform.position.x){
					movimientos = Vector3.MoveTowards(transform.position, new Vector3 (player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0), velocity);
					if(movimientos==new Vector3 (player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0)){
						run = false;						
						punchit=true;
					}else{
						if(slashon == false){
							run = true;
							// The Slash trigger fires once when Mark gets within 8 units on the
							// approach side; after that the run flag stays false for the rest of
							// the chase.
							if(movimientos.x > player.transform.position.x-8){
								anim.SetTrigger("Slash");								
								slashon=true;
							}
						}else{
							run = false;
						}						
					}
					this.transform.position = movimientos;
				}else{
					movimientos = Vector3.MoveTowards(transform.position, new Vector3 (player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0), velocity);
					if(movimientos==new Vector3 (player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0)){
						run = false;						
						punchit=true;
					}else{
						if(slashon == false){
							run = true;
							if(movimientos.x < player.transform.position.x+8){
								anim.SetTrigger("Slash");								
								slashon=true;
							}
						}else{
							run = false;
						}						
					}
					this.transform.position = movimientos;
				}
			}else{
				estadoMark = 0;
				punchit = false;
				slashon = false;
			}
			break;
			
			
		case 3:	
			float velocity2 = 11 * Time.deltaTime;
			anim.SetBool("Run",run);
			if(punchit==false){
				if(player.transform.position.x > this.transform.position.x){
					movimientos = Vector3.MoveTowards(transform.position, new Vector3 (player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0), velocity2);
					if(movimientos==new Vector3 (player.transform.position.x-2,player.GetComponent<PlayerControl>().ground,0)){
						run = false;						
						punchit=true;
					}else{
						run = true;										
					}
					this.transform.position = movimientos;
				}else{
					movimientos = Vector3.MoveTowards(transform.position, new Vector3 (player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0), velocity2);
					if(movimientos==new Vector3 (player.transform.position.x+2,player.GetComponent<PlayerControl>().ground,0)){
						run = false;						
						punchit=true;
					}else{
						run = true;										
					}
					this.transform.position = movimientos;
				}
			}else{
				// Even odds between a kick and a punch once beside the player.
				float rc = Random.value; 
				if(rc < 0.5){
					anim.SetTrigger("Kick");
				}else{
					anim.SetTrigger("Punch");
				}
				
				estadoMark = 0;
				punchit = false;
			}
			break;
	case 4:
			// Walks straight up or down at 4.5 units per second to half a unit below the player's
			// ground, keeping x, then fires the Gun trigger and waits in state 9.
			float velocity4 = 4.5f * Time.deltaTime;
			anim.SetBool("Walk",walk);			
			
			movimientos = Vector3.MoveTowards(transform.position, new Vector3 (transform.position.x,player.GetComponent<PlayerControl>().ground-0.5f,0), velocity4);				
			this.transform.position = movimientos;
			walk = true;
			if(movimientos==new Vector3 (transform.position.x,player.GetComponent<PlayerControl>().ground-0.5f,0)){
				walk = false;	
				anim.SetBool("Walk",walk);	
				anim.SetTrigger("Gun");	
				estadoMark = 9;
			}
		break;
		case 5:			
			// Picks the teleporter farthest from the player once per flight: the index moves on
			// each time a later one is more distant. Teleporter must hold at least four entries.
			if(ChooseRunTo == false){
				transportToGo=0;
				float a = Vector3.Distance(Teleporter[0].transform.position,player.transform.position);
				if(a < Vector3.Distance(Teleporter[1].transform.position,player.transform.position)){
					transportToGo = 1;
					a = Vector3.Distance(Teleporter[1].transform.position,player.transform.position);
				}
				if(a < Vector3.Distance(Teleporter[2].transform.position,player.transform.position)){
					transportToGo = 2;
					a = Vector3.Distance(Teleporter[2].transform.position,player.transform.position);
				}
				if(a < Vector3.Distance(Teleporter[3].transform.position,player.transform.position)){
					transportToGo = 3;
					a = Vector3.Distance(Teleporter[3].transform.position,player.transform.position);
				}
				
			ChooseRunTo = true;
			}
			// Both branches do the same move; on arrival Mark switches to the grenade state and
			// the level starts spawning enemies.
			float velocity5 = 13 * Time.deltaTime;
			anim.SetBool("Run",run);
			if(player.transform.position.x > this.transform.position.x){
				movimientos = Vector3.MoveTowards(transform.position, Teleporter[transportToGo].transform.position, velocity5);
				if(movimientos!= Teleporter[transportToGo].transform.position){
						run = true;
					}else{
						run = false;		
						estadoMark = 1;
						ChooseRunTo = false;
						anim.SetBool("Run",run);	
						ControlDeNivel.GetComponent<ControlNivel>().GeneradorEnemigosGo = true;
				}
				this.transform.position = movimientos;
			}else{
				movimientos = Vector3.MoveTowards(transform.position, Teleporter[transportToGo].transform.position, velocity5);
				if(movimientos!= Teleporter[transportToGo].transform.position){
						run = true;
					}else{
						run = false;	
						estadoMark = 1;
						ChooseRunTo = false;
						anim.SetBool("Run",run);	
						ControlDeNivel.GetComponent<ControlNivel>().GeneradorEnemigosGo = true;
				}
				this.transform.position = movimientos;
			}
			if(Teleporter[transportToGo].transform.position.x > this.transform.position.x){
					if(this.transform.localScale.x < 0){
						Vector3 scala = this.transform.localScale;
						scala.x *= -1;
						this.transform.localScale = scala;
					}
				}
				if(Teleporter[transportToGo].transform.position.x < this.transform.position.x){
					if(this.transform.localScale.x > 0){
						Vector3 scala = this.transform.localScale;
						scala.x *= -1;
						this.transform.localScale = scala;
					}
				
			}
		break;
		
	// Knockdown arc: j starts high and is multiplied by 0.8 each step while above the limit; once
	// inside ±limit it jumps to -limit and then grows by about 1.078 per step, so the fall speeds
	// up until it reaches ground.
	case 6:
			if(MarkLife > 0){
				anim.SetTrigger("Fall");
			}else{			
				anim.SetBool("Death",true);
			} 
			jump = true;
			float velY=0f;
			if(j>limiteSuperiorSalto)
			{
				velY=0.8f;
			}
			if(j<limiteSuperiorSalto && j >-limiteSuperiorSalto)
			{
				j=-limiteSuperiorSalto;
				jumpEnd = true;
			}			
			if(j <= limiteSuperiorSalto)
			{
				velY= 1.0777779f;
			}					
			
			j = j * velY;
			// Knocked backwards, opposite to the facing direction, 3.7 units horizontally before
			// scaling.
			if(this.transform.localScale.x < 0){
				h = 3.7f;	
			}else{
				h = -3.7f;
			}
			
			// Horizontal drift stops inside the outer 5% of the screen width on either side so
			// Mark is not pushed off camera.
			Vector3 screenPos = camera.WorldToScreenPoint(this.gameObject.transform.position);
			if (screenPos.x <= camera.pixelWidth * 0.05) h =0;
			if (screenPos.x >= camera.pixelWidth - camera.pixelWidth * 0.05) h =0;									
			Vector3 direction = Vector3.right * h + Vector3.up * j; 						
			
			direction *= 2.5f*Time.deltaTime;
			
			transform.position += direction;
			
			if(jumpEnd){
				// Lands within 0.2 above the saved ground; j is reset to 4, not the initial 3, for
				// the next arc.
				if(ground+0.2>=this.transform.position.y){
					jump = false;
					if(MarkLife > 0){
						estadoMark = 7;
					}else{
						estadoMark = 8;
					}
							j = 4f;
							jumpEnd = false;					
				}
			} 
			break;
		case 7:
			// Random.Range with ints excludes the upper bound, so this always waits 1 second
			// before getting up.
			if(levantar == 0){
					levantar = Random.Range(1,2);
				}
				levantar -= Time.deltaTime;
				if(levantar <= 0){
					anim.SetTrigger("GetUp");
					anim.ResetTrigger("Fall");
					levantar = 0;
					estadoMark = 0;
					anim.ResetTrigger("Damage");
					damage = false;
				}
			break;
		case 8:
			if(levantar ==0){
				// Integer range gives 7 or 8 seconds of death before the next level; the sound and
				// final score are only taken on the first step.
				levantar = Random.Range(7,9);
				GetComponent<AudioSource>().clip = DeathSound;
				GetComponent<AudioSource>().Play();
				levelController.GetComponent<ControlNivel>().GetFinalScore();
			}				
			levantar -= Time.deltaTime;
			if(levantar <= 0)
			{
				levelController.GetComponent<ControlNivel>().nextLevel();
			}
			break;
		case 9:
				
			break;
		}
	}
	#endregion
	
	/// <summary>
	/// El método OnTriggerEnter2D
	/// </summary>
	void OnTriggerEnter2D(Collider2D golpe){
		// Hits count only while idle or throwing grenades and when Mark stands within 0.25 of the
		// player's ground line. Each Punch or Kick collider takes 10 life.
		if (estadoMark == 0 || estadoMark == 1){
			if(player.GetComponent<PlayerControl>().ground + 0.25f > this.transform.position.y){
				if(player.GetComponent<PlayerControl>().ground - 0.25f < this.transform.position.y){			
					if(golpe.CompareTag ("Punch")||golpe.CompareTag("Kick")){
						damage = true;	
						MarkLife -= 10;
					}		
					// An uppercut or round kick in progress on the player's base layer knocks Mark
					// down regardless of which collider hit.
					if(player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Uper")||player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Uper 0")){
						estadoMark = 6;	
						changeState = 0f;
					}
					if(player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("RoundKick")||player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("RoundKick 0")){
						estadoMark = 6;	
						changeState = 0f;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// El control de granadas
	/// </summary>
	void GrenadeControl(){
		// Each failed roll lowers the bar by 3 and raises the floor by 3, making the next stop
		// likelier; Random.Range(0,100) can never exceed 150 on the first roll. Once the floor
		// reaches 21 Mark stops and plays the taunt.
		if(RandomLowLimit <20){
			if(Random.Range(RandomLowLimit,100)>GrenadeLast){
				estadoMark = 0;
				GrenadeLast = 100;
				RandomLowLimit = 0;
			}else{
				GrenadeLast -= 3;
				RandomLowLimit += 3;
			}
		}else{
			estadoMark = 0;
			GrenadeLast = 100;
			RandomLowLimit = 0;
			GetComponent<AudioSource>().clip = Reto;
			GetComponent<AudioSource>().Play();
		}
		grenadeOn = false;
	}
	
	/// <summary>
	/// Generar Granada
	/// </summary>
	public void GenerarGrenade(){
		GameObject lanza = Instantiate(ObjetoALanzar,PuntoDeOrigen.transform.position,Quaternion.identity);
		lanza.transform.parent= GameObject.FindGameObjectWithTag("LevelController").transform;
	}
	
	/// <summary>
	/// Generar Bala
	/// </summary>
	public void GenerarBala(){
		GameObject lanza = Instantiate(ObjetoLanzable,PuntoDeOrigen.transform.position,Quaternion.identity);
		lanza.transform.parent= GameObject.FindGameObjectWithTag("LevelController").transform;
		Instantiate(GunSound,transform.position,Quaternion.identity);
	}
	
	/// <summary>
	/// El número de tiros
	/// </summary>
	int shooting=3;
	
	/// <summary>
	/// El metodo de disparar
	/// </summary>
	public void shootthebastart(){
		// Three shots per gun cycle: after each one Mark walks back to the player's line, and the
		// counter resets when it runs out.
		shooting--;
		if(shooting > 0){
			estadoMark = 4;
		}else{
			estadoMark = 0;
			shooting = 3;
		}
	}
	
	/// <summary>
	/// Realizar fuga
	/// </summary>
	public void GoforaRun(){
		estadoMark = 5;
		changeState = 0f;
	}
	
	/// <summary>
	/// El método Golpe Valido
	/// </summary>
	public bool GolpeValido (){
		// While airborne any hit counts; on the ground the player must be within 0.25 of Mark's
		// height.
		bool golpeValido = false;
			if(jump == false){
				if(player.GetComponent<PlayerControl>().ground + 0.25f > this.transform.position.y){
					if(player.GetComponent<PlayerControl>().ground - 0.25f < this.transform.position.y){
						golpeValido = true;
					}
				}
			}else{
				golpeValido = true;
			}
		return golpeValido;
	}
	
	/// <summary>
	/// Obtener el número de rendereo de Z
	/// </summary>
	int GetSortingOrder(){
		// One sorting step per 0.15 units of ground difference, rounded up: 0.4 apart gives ±3.
		// Positive when the player's ground is above Mark's.
		render = 0;
		subground = ground;
		subplayerGround = playerGround;
		if(playerGround>ground){
			while(subplayerGround>subground){
				subground += 0.15f;
				render++;
			}
		}else{
			while(subplayerGround<subground){
				subground -= 0.15f;
				render--;
			}
		}
		return render;
	}
}
