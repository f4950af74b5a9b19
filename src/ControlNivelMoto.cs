using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the controls and player, spawns riders and helicopters, counts kills for the score and
/// moves to the next level after MaximoEnemigos kills.
/// </summary>
public class ControlNivelMoto : MonoBehaviour {

	public int IdDeEscenario;

	public GameObject player;
	public GameObject Joystick;
	public GameObject prefabjoystick;
	public GameObject prefabButtons; 
	public GameObject defaulPlayer;
	public GameObject BarrasPersonaje; 
	public GameObject[] IndicadoresMovimiento;
	public GameObject[] EnemyNinjas;
	public GameObject[] NinjaGenerator;
	public GameObject[] CopterIndicator;
	public GameObject Helicoptero;
	public GameObject Indicator;
	public GameObject PausaMenu;
	public Text Hit;
	public Text NumberC;
	public Image Splat;

	public int motoMode;

	public int MaximoEnemigos;

	//Objeto que almacena los controles de la interfaz del nivel en sus diferentes versiones.
	GameObject BotonesDerecho;
	GameObject BotonesTotal;
	GameObject camera;
	int motoCount;
	float topRange;
	float bottomRange;
	float timeToNextCopter;
	int sumar;
	int IncrCont;
	float HitTime;
	float FadeTime;
	GameObject TotalControl;
	float cont;
	//Variable que me dice si el juego esta en pausa o no.
	bool pause;
	int LevelScore;

	float tiempoTotalDeJuego;
	float timeToCreate=1.2f;
	
	void Start () {
		//Guarda el objeto que maneja los estados del juego, y se ajusta para decirle que el objeto actual es la moto.
		TotalControl = GameObject.FindGameObjectWithTag("TotalController");
		TotalControl.GetComponent<GameController>().SetLvlContr();
		//Crea el joystick y seleccion los controles para el jugador.
		this.Joystick = Instantiate (prefabjoystick);
		this.Joystick.transform.parent=gameObject.transform;
		player = GameObject.FindGameObjectWithTag("Player");
		//Asigna como el jugador por default.
		if (player == null){
			Instantiate(defaulPlayer);
		}
		player = GameObject.FindGameObjectWithTag("Player");
		//Indica que el contenedor que crea estos objetos es su padre.
		player.transform.parent=gameObject.transform;
		player.GetComponent<PlayerMotorcycleControl>().enabled = true;
		player.GetComponent<PlayerMotorcycleControl>().GetJoystick(Joystick);

		//Crea los botones y asigna al joystick.
		BotonesTotal=Instantiate(prefabButtons);
		BotonesTotal.transform.parent=gameObject.transform;
		BotonesDerecho=BotonesTotal.GetComponent<HUD_ControlesMovil>().botonRight;
		this.Joystick.GetComponent<JoystickMoto>().FindPlayer();
		//Crea las barras del jugador y le dice que son sus hijas.
		GameObject BarrasTotal=Instantiate(BarrasPersonaje, BarrasPersonaje.transform.position, Quaternion.identity);
		BarrasTotal.transform.parent=gameObject.transform;
		BotonesTotal.SetActive(true);
		//Habilita el joystick.
		this.Joystick.GetComponent<GUITexture>().enabled = true;
		
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		bottomRange=6.0f;
		topRange=6.5f;
		timeToNextCopter=Random.Range(9.0f, 14.0f);
		// A fade to 0 over 0.001 seconds hides the kill counter at start without waiting for a
		// visible fade.
		Hit.CrossFadeAlpha(0.0f,0.001f,true);
		NumberC.CrossFadeAlpha(0.0f,0.001f,true);
		Splat.CrossFadeAlpha(0.0f,0.001f,true);
	}
	void Update () {
		//Entrar en pausa si se oprime boton para ello.
		if(Input.GetButtonDown("Pausa")){
			Pausa("Algo");
		}
		//Cuenta el tiempo total de juego, Utilizado para un score.
		tiempoTotalDeJuego+=Time.deltaTime;
		//Maneja el modo de juego y la creacion de enemigos que avanzan en moto.
		if(motoMode==0){
			// No more than four riders are alive at once; motoCount goes down in
			// RegistrarMuerteMoto.
			if(motoCount<4){
				if(timeToCreate<0){
					// The random ranges are max-exclusive, so only EnemyNinjas 0 to 2 and
					// NinjaGenerator 0 to 1 are used; each array needs at least that many entries.
					GameObject Ninjax=Instantiate(EnemyNinjas[Random.Range(0,3)],NinjaGenerator[Random.Range(0,2)].transform.position,Quaternion.identity);
					//Le asigna al ninja un indicado random con las 5 variantes posibles.
					for(int i=0;i<5;i++){
						Ninjax.GetComponent<Ninja_Motorcycle_IA>().InidicadorMovimiento[i]=IndicadoresMovimiento[i];
					}
					//Le pone como padre al contenedor del juego.
					Ninjax.transform.parent=gameObject.transform;
					
					motoCount++;
					// The delay range starts at 6.0 to 6.5 and drops 0.5 per spawn, reaching about
					// 1.0 to 1.5 seconds after ten spawns.
					timeToCreate=Random.Range(bottomRange,topRange);
					//Este if y el otro disminuyen el tiempo para la aparicion de los ninjas, según pasa el tiempo.
					if(bottomRange >1.0f){bottomRange-=0.5f;}
					if(topRange >1.5f){topRange-=0.5f;}
				}
				
				timeToCreate -= Time.deltaTime;
			}
			//este if maneja la creación de los helicópteros, que es independiente de la cantidad de ninjas y el tiempo que se tarde en crearlos.
			if (timeToNextCopter>0){
				timeToNextCopter-= Time.deltaTime;}else{
				GameObject Heli=Instantiate(Helicoptero);
				Heli.transform.parent=gameObject.transform;
				timeToNextCopter=Random.Range(9.0f,14.0f);
			}		
		}
		
		//Este if y el otro de tiempo crean unas animaciones de si un ninja es eliminado, para agregarlo más divertido. Guarda tambien el número de ninjas eliminados.
		if(IncrCont > 0){
			sumar++;
			NumberC.text=string.Empty+sumar;
			if(sumar==2){
				// The label becomes KILLS from the second kill on.
				Hit.text="KILLS";
			}
			Hit.CrossFadeAlpha(1.0f,0.001f,true);
			NumberC.CrossFadeAlpha(1.0f,0.001f,true);
			Splat.CrossFadeAlpha(1.0f,0.001f,true);
			Hit.GetComponent<Animator>().SetTrigger("Move");
			IncrCont--;
			HitTime+=Time.deltaTime;
			// The score adds the running kill count, so kills give 1, 2, 3 and so on; three kills
			// give 6.
			LevelScore+=sumar;
			if(sumar==MaximoEnemigos){GetFinalScore();}
		}
		
		if(HitTime > 0f){
			HitTime+=Time.deltaTime;
			if(HitTime >0.6f){
				Hit.CrossFadeAlpha(0.0f,1.5f,false);
				NumberC.CrossFadeAlpha(0.0f,1.5f,false);
				Splat.CrossFadeAlpha(0.0f,1.5f,false);
				HitTime = 0.0f;
				FadeTime += Time.deltaTime;
			}
			
		}
		
		if(FadeTime > 0){
			FadeTime += Time.deltaTime;
			if(FadeTime > 1.6f){
				FadeTime=0;
			}
		}
		//Este if indica que si se igualaron la cantidad de ninjas eliminados con el tope preestablecido,
		//terminar el nivel e ir a la siguiente mision.
		if(sumar==MaximoEnemigos){
			// Setting motoMode to 1 stops rider and helicopter spawning.
			KillAll();
			player.GetComponent<PlayerMotorcycleControl>().enabled=false;
			player.GetComponent<BoxCollider2D>().enabled=false;
			player.GetComponent<Animator>().Rebind();
			cont+=Time.deltaTime;
			motoMode=1;
		}
		
		if(cont>0){
			cont+=Time.deltaTime;
			// ChangeLevel is called on every frame after the first 5 seconds until the scene
			// changes.
			if(cont>5){
				TotalControl.GetComponent<GameController>().ChangeLevel();
			}
		}
		
		
	}
	
	//PArte del contador.
	public void RegistrarMuerteMoto(){
		// Called for each rider death; a kill is counted only while below MaximoEnemigos.
		motoCount--;
		if(sumar + IncrCont < MaximoEnemigos){
			IncrCont++;}
		}

	//Mata a todos los ninjas sobrantes
	public void KillAll(){
		GameObject[] EnemyObjs;
		int k;
		EnemyObjs = GameObject.FindGameObjectsWithTag ("Enemy");
		for(k=0;k<EnemyObjs.Length;k++){
			EnemyObjs[k].SendMessage("KillMotoEnemy");
		}
	}
	//Acciones del menu
	public void Pausa(string algo){
		if(!pause) {
			pause=true;
			Time.timeScale=0;
			BotonesDerecho.SetActive(false);
			Joystick.SetActive(false);
			PausaMenu.SetActive(true);}else{
			pause=false;
			Time.timeScale=1;
			BotonesDerecho.SetActive(true);
			Joystick.SetActive(true);
			PausaMenu.SetActive(false);
		}
	}

	public void Pausando(){
		if(!pause) {
			pause=true;
			Time.timeScale=0;
			BotonesDerecho.SetActive(false);
			Joystick.SetActive(false);
			PausaMenu.SetActive(true);}else{
			pause=false;
			Time.timeScale=1;
			BotonesDerecho.SetActive(true);
			Joystick.SetActive(true);
			PausaMenu.SetActive(false);
		}
	}

	/// <summary>
	/// timeScale is set back to 1 first so the menu does not open frozen after a pause.
	/// </summary>
	public void RegresarMenuPrincipal(){
		Time.timeScale=1;
		TotalControl.GetComponent<GameController>().ReturnMainMenu();
	}
	
	//Esta funcion toma un score por cada nivel, y lo devuelve al game controller.
	public int ReturnScore(){
		return LevelScore;
	}

	//Agrega un bonus al Score del jugador.
	public void GetFinalScore(){
		// The time bonus falls with playtime, for example 100000 / 50 s = 2000; integer division,
		// and a total under one second truncates to 0 and throws.
		LevelScore += 100000 / (int)tiempoTotalDeJuego;
		TotalControl.GetComponent<GameController>().GetFinalLevelScore(IdDeEscenario,LevelScore);
	}
}
