/*
 * Runs one level of a side-scrolling brawler. Start wires the player, joystick, button HUD, health
 * bars and camera limits to this object. Each Update counts play time, handles pause keys, drives
 * the on-screen hit combo and recycles a four-tile strip of foreground (and optionally background)
 * tiles around the player. It then runs MaquinaDeEstados, a wave state machine that spawns enemies
 * through CreacionEnemigo and waits for MuerteEnemigo calls to count the dead. EnemigosEnJuego,
 * NumDeEnemigos and the created and destroyed counters are shared by those three methods, and the
 * grid must be sized in Awake before any spawn. Score, kills and best combo are kept here and
 * passed to the GameController found by tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlNivel : MonoBehaviour {

	/// <summary>
	/// Level id sent with the final score to GameController in GetFinalScore.
	/// </summary>
	public int IdDeEscenario;
	/// <summary>
	/// Spawn points. The first enemy of every wave uses only indices 0 to 2, so at least three are
	/// needed, and EnemySpawner[2] also anchors item drops between waves.
	/// </summary>
	public GameObject[] EnemySpawner;
	/// <summary>
	/// Enemy prefabs. An index into this array is the EnemigoEnArreglo used everywhere, and each
	/// prefab's ControladorEnemigo.numeroEnemigo picks the case in CreacionEnemigo and
	/// MuerteEnemigo. In survival, indices are chosen as EnemyID plus 0 to 2, which reaches 14, so
	/// survival needs at least fifteen prefabs.
	/// </summary>
	public GameObject[] Enemigos;
	/// <summary>
	/// Live count per prefab index, which is also the next free column in that prefab's row of
	/// EnemigosEnJuego. It must be at least as long as Enemigos because Start zeroes one entry per
	/// prefab.
	/// </summary>
	public int[] NumDeEnemigos;
	public GameObject player;
	/// <summary>
	/// Four foreground tiles kept in left-to-right order; Update drops one edge tile and adds one
	/// at the other edge as the player walks, so index 0 is always leftmost and index 3 rightmost.
	/// </summary>
	public GameObject[] Foregrounds;
	/// <summary>
	/// Same four-tile window for the background, recycled only when fondo is true.
	/// </summary>
	public GameObject[] Backgrounds;
	/// <summary>
	/// Decoration prefabs placed on newly created right-hand tiles; when empty, the decoration
	/// counter is never touched.
	/// </summary>
	public GameObject[] FGObjects;
	public GameObject BaseBackground;
	public GameObject BaseForegrounds;

	public bool revivir1;
	public bool revivir2;

	public GameObject Backgroundsfather;

	/// <summary>
	/// When set, Start activates Boss, and every Update calls modoJefeStart and forces ContadorPiso
	/// to 0, which keeps state 0 from advancing on its own.
	/// </summary>
	public bool ActivarModoJefePrueba;

	/// <summary>
	/// Vertical walking limits copied into every spawned enemy's AI component.
	/// </summary>
	public float limiteSuperiorEscenario;
	public float limiteInferiorEscenario;

	/// <summary>
	/// Column count of EnemigosEnJuego and the ceiling for numMaxEnemigos growth; a prefab's live
	/// count must stay below it or the grid index goes out of range.
	/// </summary>
	public int numeroTotalEnemigos;
	/// <summary>
	/// Random.Range on ints excludes the upper bound, so a wave has numMinEnemigos to
	/// numMaxEnemigos minus one enemies; after each cleared wave both grow by one while
	/// numMaxEnemigos is below numeroTotalEnemigos.
	/// </summary>
	public int numMinEnemigos;
	public int numMaxEnemigos;

	/// <summary>
	/// Counts how many new right-hand tiles landed beyond the camera's max x since the last reset.
	/// State 0 starts a wave once it is above 0, and the camera max is only pushed right while it
	/// is below 3.
	/// </summary>
	public int ContadorPiso;

	/// <summary>
	/// Number of cleared waves after which a normal level ends and EndLevelScript is enabled.
	/// </summary>
	public int NumeroDeRepeticiones;

	/// <summary>
	/// Spacing used when placing a recycled foreground tile next to its neighbour;
	/// Backgrounddistance does the same for background tiles.
	/// </summary>
	public float Foregrounddistance;
	public float Backgrounddistance;

	public GameObject Joystick;
	public GameObject BarradeVida;
	public GameObject PausaMenu;

	/// <summary>
	/// Turns background scrolling on and decides whether new decorations are parented under this
	/// object (true) or under Backgroundsfather (false).
	/// </summary>
	public bool fondo;
	/// <summary>
	/// Size of the current wave, rolled in state 1 when it is 0; reset to 0 marks that a new wave
	/// must be rolled.
	/// </summary>
	private int numEnemigosEtapa;
	private int numEnemigosCreados;
	private int numEnemigosDestruidos;
	/// <summary>
	/// Seconds left before the next spawn; it counts down only while in state 1.
	/// </summary>
	private float contadorCreacion;
	/// <summary>
	/// Set by modoJefeStart; stops tile recycling and changes how state 2 ends a wave.
	/// </summary>
	private bool modoJefe;

	//Tiempo para saber cuanto a demorado el nivel
	private float contar1;
	private float contar2;

	private GameObject camera;
	private int modoDeJuego;
	/// <summary>
	/// One row per prefab index and one column per live enemy of that prefab, allocated in Awake.
	/// </summary>
	private GameObject[,] EnemigosEnJuego;
	/// <summary>
	/// Queue of at most eight placed decorations, oldest at index 0; the oldest is destroyed when a
	/// new roll shifts the queue.
	/// </summary>
	private GameObject[] FGObjectsInGame;
	/// <summary>
	/// Tile step counter for decorations: a left recycle subtracts one, a right recycle adds one,
	/// and reaching 8 triggers a decoration roll and drops back to 7. From 7, one step right
	/// triggers a roll; after one step left (6), two steps right are needed.
	/// </summary>
	private int FGObjectCreate = 7;
	private int SpawnerPorSalir;
	public GameObject BarrasPersonaje;
	public GameObject prefabjoystick;
	public GameObject prefabButtons;
	/// <summary>
	/// Half-width of the camera window in boss mode, measured around Foregrounds[1].
	/// </summary>
	public int LimiteHorizontallJefe;
	public GameObject defaulPlayer;
	/// <summary>
	/// Waves cleared so far in a normal level, compared against NumeroDeRepeticiones.
	/// </summary>
	private int RepeticionesTotales;
	private float ultimox;
	/// <summary>
	/// When false, Start shows the button HUD and enables the joystick's GUITexture.
	/// </summary>
	public bool esinicial;
	bool pause;
	/// <summary>
	/// One-shot request to enter state 1; Update consumes it and clears it the same frame.
	/// </summary>
	public bool GeneradorEnemigosGo;

	GameObject BotonesDerecho;
	GameObject BotonesTotal;
	/// <summary>
	/// Current combo length. IncrCont is set by ContadorIncrementar and consumed by the next
	/// Update, so several hits in one frame count once.
	/// </summary>
	int sumar;
	bool IncrCont;
	public Text Hit;
	public Text NumberC;
	public Image Splat;
	/// <summary>
	/// HitTime measures how long the combo has shown since the last hit; FadeTime measures the fade
	/// that follows before the combo is reset.
	/// </summary>
	float HitTime;
	float FadeTime;

	public GameObject puntoDeOrigen;

	GameObject SuperBoton;

	#region Survival
	public GameObject Boss;
	/// <summary>
	/// Total kills in this level, counted on every MuerteEnemigo call.
	/// </summary>
	int muertesTotales;
	/// <summary>
	/// Longest combo reached, returned by ReturnMaximoCombo.
	/// </summary>
	int comboTotal;
	/// <summary>
	/// Item prefabs dropped after every second cleared wave in a normal level.
	/// </summary>
	public GameObject[] ContenedorDeItem;
	GameObject TotalControl;
	/// <summary>
	/// Level score: each hit adds the combo length so far, each coin adds one, and GetFinalScore
	/// may add a time bonus.
	/// </summary>
	int LevelScore;
	/// <summary>
	/// Marks a level whose cleared wave enables EndLevelScript directly when not in survival.
	/// </summary>
	public bool Restaurant;
	public bool survival;
	/// <summary>
	/// Sum of scaled deltaTime; while paused Time.timeScale is 0, so paused time is not counted.
	/// </summary>
	float tiempoTotalDeJuego;
	/// <summary>
	/// Base prefab index for the current survival wave; one of 0, 3, 6, 9 or 12.
	/// </summary>
	int EnemyID;
	#endregion


	void Start () {

		// The GameController is fetched first because later calls (achievements, kills, score,
		// lives) all go through it.
		TotalControl = GameObject.FindGameObjectWithTag("TotalController");
		TotalControl.GetComponent<GameController>().SetLvlContr();

		// The joystick is created from its prefab and parented to this level object.
		Joystick = Instantiate(prefabjoystick);
		Joystick.transform.parent = this.gameObject.transform;
		// If no Player-tagged object exists yet, the default player prefab is created and then
		// found again by tag, since the Instantiate result is not kept.
		player = GameObject.FindGameObjectWithTag ("Player");
		if (player == null) {
			Instantiate (defaulPlayer);
		}
		player = GameObject.FindGameObjectWithTag ("Player");
		// The player is parented under the level; nextLevel undoes this before the level changes.
		player.transform.parent = this.gameObject.transform;
		player.GetComponent<PlayerControl> ().enabled = true;
		// PlayerControl is enabled and restarted, then the player is moved to the level's origin
		// point and given the joystick.
		player.GetComponent<PlayerControl>().ReStart();
		player.transform.position = puntoDeOrigen.transform.position;
		player.GetComponent<PlayerControl>().GetJoystick(Joystick);

		// Test switch that shows the boss as soon as the level starts.
		if(ActivarModoJefePrueba){
			Boss.SetActive(true);
		}
		// Button HUD is created and its right button and special button are cached, because Pausa
		// and the SBoton methods toggle them directly.
		BotonesTotal = Instantiate (prefabButtons);
		BotonesTotal.transform.parent = this.gameObject.transform;
		BotonesDerecho = BotonesTotal.GetComponent<HUD_ControlesMovil>().botonRight;
		SuperBoton = BotonesTotal.GetComponent<HUD_ControlesMovil>().boton_S;

		// The joystick searches for the player only now, after the player is guaranteed to exist.
		Joystick.GetComponent<Joystick>().FindPlayer();

		GameObject BarradeVida2;
		// Health bars are created at the prefab's own position and parented to the level.
		BarradeVida2 = Instantiate(BarrasPersonaje,BarrasPersonaje.transform.position,Quaternion.identity);
		BarradeVida2.transform.parent = this.gameObject.transform;

		// The player's CharlieIA also gets the joystick and buttons.
		player.GetComponent<CharlieIA> ().Joystick = Joystick;

		player.GetComponent<CharlieIA> ().Buttons = BotonesTotal;


		// Outside the initial level the buttons and the joystick's GUITexture are switched on
		// here.
		if (!esinicial) {
			BotonesTotal.SetActive(true);
			Joystick.GetComponent<GUITexture>().enabled = true;
		}

		// Camera bounds start at the leftmost and rightmost foreground tiles, so the camera can
		// move only over the four starting tiles.
		camera = GameObject.FindGameObjectWithTag("MainCamera");
		camera.GetComponent<CameraFollow> ().FindPlayer ();
		camera.GetComponent<CameraFollow> ().minXAndY.x = Foregrounds [0].transform.position.x;
		camera.GetComponent<CameraFollow> ().maxXAndY.x = Foregrounds [3].transform.position.x;
		
		// Starting at 1 lets state 0 move to state 1 on the first Update, so the first wave begins
		// at once unless the boss test resets it.
		ContadorPiso = 1;

		// Counts are zeroed for each prefab so each row of EnemigosEnJuego starts empty.
		for (int i = 0; i < Enemigos.Length; i++) {
			NumDeEnemigos[i] = 0;
		}

		// A near-zero duration hides the combo label, number and splat image almost instantly.
		Hit.CrossFadeAlpha(0.0f, 0.001f, true);
		NumberC.CrossFadeAlpha(0.0f, 0.001f, true);
		Splat.CrossFadeAlpha(0.0f, 0.001f, true);

		// Two-second delay before the first spawn of the level; later waves reset the delay to 0.
		contadorCreacion = 2f;
		// Asks FU_Ads for an interstitial while the level starts.
		FU_Ads.RequestInterstitial();
	}

	void Awake(){
		// Awake runs before Start and before any spawn, so the grid exists when CreacionEnemigo
		// writes into it; it depends on Enemigos and numeroTotalEnemigos being set in the
		// inspector.
		EnemigosEnJuego = new GameObject[Enemigos.Length,numeroTotalEnemigos];
		// Eight slots, matching the queue shift in Update that moves slots 1 to 7 down one place.
		FGObjectsInGame = new GameObject[8];
		GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// When the app is sent to the background it only pauses, never resumes, because Pausa toggles
	/// and is skipped if already paused.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			if(pause==false){
				Pausa("Algo");
			}
		}
	}
	// Update is called once per frame
	void Update () {
		tiempoTotalDeJuego += Time.deltaTime;

		// The Pausa button and Escape toggle pause either way, while Home and Menu only pause.
		if (Input.GetButtonDown ("Pausa")) {
			Pausa("Algo");
		}
		if (Input.GetKeyDown(KeyCode.Home)||Input.GetKeyDown(KeyCode.Menu)){
			if(pause==false){
				Pausa("Algo");
			}
		}	

		if (Input.GetKeyDown(KeyCode.Escape)){
			Pausa("Algo");
		}

		// One hit per flag: the count goes up, achievements are checked, the HUD is shown and the
		// score is increased.
		if (IncrCont == true) {
			sumar = sumar + 1;



			//Achievement Testing
			if(sumar ==5){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
			}else if(sumar ==10){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
				TotalControl.GetComponent<GameController>().HitComboAchievement(10);
			}
			else if(sumar ==20){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
				TotalControl.GetComponent<GameController>().HitComboAchievement(10);
				TotalControl.GetComponent<GameController>().HitComboAchievement(20);
			}
			else if(sumar ==30){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
				TotalControl.GetComponent<GameController>().HitComboAchievement(10);
				TotalControl.GetComponent<GameController>().HitComboAchievement(20);
				TotalControl.GetComponent<GameController>().HitComboAchievement(30);
			}
			else if(sumar ==40){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
				TotalControl.GetComponent<GameController>().HitComboAchievement(10);
				TotalControl.GetComponent<GameController>().HitComboAchievement(20);
				TotalControl.GetComponent<GameController>().HitComboAchievement(30);
				TotalControl.GetComponent<GameController>().HitComboAchievement(40);
			}
			else if(sumar ==50){
				TotalControl.GetComponent<GameController>().HitComboAchievement(5);
				TotalControl.GetComponent<GameController>().HitComboAchievement(10);
				TotalControl.GetComponent<GameController>().HitComboAchievement(20);
				TotalControl.GetComponent<GameController>().HitComboAchievement(30);
				TotalControl.GetComponent<GameController>().HitComboAchievement(40);
				TotalControl.GetComponent<GameController>().HitComboAchievement(50);
			}
			//==============


			if(sumar>comboTotal){
				comboTotal = sumar;
			}
			NumberC.text = ""+sumar;
			// The label switches to its plural form on the second hit and is set back to "HIT"
			// when the combo ends.
			if(sumar ==2){
				Hit.text = "HITS";
			}
			// The combo HUD becomes fully visible at once and its label animation is triggered.
			Hit.CrossFadeAlpha(1.0f, 0.001f, true);
			NumberC.CrossFadeAlpha(1.0f, 0.001f, true);
			Splat.CrossFadeAlpha(1.0f, 0.001f, true);
			Hit.GetComponent<Animator>().SetTrigger("Move");
			IncrCont = false;
			// HitTime starts at one frame's delta so that the HitTime > 0 check below starts
			// timing the display.
			HitTime = HitTime + Time.deltaTime;
			// The nth hit adds n, so a 4-hit combo adds 1 + 2 + 3 + 4 = 10 to the score.
			LevelScore = LevelScore + sumar;
			
		}
		
		// After about 0.6 s with no new hit the HUD fades over 1.5 s and FadeTime starts.
		// ContadorIncrementar zeroes both timers, so any new hit restarts this window.
		if (HitTime > 0 && sumar >= 0) {
			HitTime = HitTime + Time.deltaTime;
			if(HitTime>0.6){
				Hit.CrossFadeAlpha(0.0f, 1.5f, false);
				NumberC.CrossFadeAlpha(0.0f, 1.5f, false);
				Splat.CrossFadeAlpha(0.0f, 1.5f, false);
				HitTime = 0;
				FadeTime = FadeTime + Time.deltaTime;
			}
		}
		
		// About 1.6 s into the fade the combo count and label reset; for a single hit at t = 0 the
		// fade starts near 0.6 s and the count resets near 2.2 s.
		if (FadeTime > 0 && sumar >= 0) {
			FadeTime = FadeTime + Time.deltaTime;
			if(FadeTime>1.6f)
			{
				sumar = 0;
				Hit.text = "HIT";
				FadeTime = 0;
			}
		}

		// The boss test reapplies boss camera limits and holds ContadorPiso at 0 every frame.
		if (ActivarModoJefePrueba) {
			modoJefeStart();
			ContadorPiso = 0;
		}
		if (GeneradorEnemigosGo) {
			modoDeJuego = 1;
			GeneradorEnemigosGo = false;
		}

		// Outside boss mode the tile window follows the player; in boss mode no tiles are created
		// and only the state machine runs.
		if (!modoJefe) {
			// Walking left past tile 1 drops the rightmost tile, shifts the rest right and creates
			// a new leftmost tile. With tiles at 0, 20, 40, 60, spacing 20 and the player at 15,
			// the tiles become -20, 0, 20, 40.
			if (player.transform.position.x < Foregrounds [1].transform.position.x) {
				Destroy (Foregrounds [3]);
				Foregrounds [3] = Foregrounds [2];
				Foregrounds [2] = Foregrounds [1];
				Foregrounds [1] = Foregrounds [0];
				Foregrounds [0] = Instantiate (BaseForegrounds, new Vector3 (Foregrounds [1].transform.position.x - Foregrounddistance, Foregrounds [1].transform.position.y, 0), Quaternion.identity);
				Foregrounds [0].transform.parent = this.gameObject.transform;

				// A left step moves the decoration counter away from its trigger value of 8.
				if (FGObjects.Length > 0) {
					FGObjectCreate--;
				}

			}	

			// Walking right past tile 2 does the mirror step: drop the leftmost tile, shift left
			// and add a new rightmost tile one spacing past the old one.
			if (player.transform.position.x > Foregrounds [2].transform.position.x) {
				Destroy (Foregrounds [0]);
				Foregrounds [0] = Foregrounds [1];
				Foregrounds [1] = Foregrounds [2];
				Foregrounds [2] = Foregrounds [3];
				Foregrounds [3] = Instantiate (BaseForegrounds, new Vector3 (Foregrounds [2].transform.position.x + Foregrounddistance, Foregrounds [2].transform.position.y, 0), Quaternion.identity);
				Foregrounds [3].transform.parent = this.gameObject.transform;

				// ContadorPiso counts new tiles beyond the camera max; the max follows them only
				// while the count is below 3. After Start (count 1) one tile extends the camera,
				// and after permitirAvazar (count 0) two tiles do, then the camera stops and the
				// area is closed until the next wave is cleared.
				if (camera.GetComponent<CameraFollow> ().maxXAndY.x < Foregrounds [3].transform.position.x) {
					ContadorPiso++;
				}

				if (ContadorPiso < 3) {
					camera.GetComponent<CameraFollow> ().maxXAndY.x = Foregrounds [3].transform.position.x;
					ultimox = Foregrounds [3].transform.position.x;
				}

				if (FGObjects.Length > 0) {
					FGObjectCreate++;

					// Reaching 8 shifts the decoration queue, destroying the oldest entry first if
					// it exists.
					if (FGObjectCreate == 8) {
						if(FGObjectsInGame[0] != null){
							Destroy(FGObjectsInGame[0]);
						}
						for(int i=0;i<7;i++){
							FGObjectsInGame[i] = FGObjectsInGame[i+1];
						}
						// A float roll in [0, 10) below 4.2 gives a 42% chance per trigger to
						// place one randomly chosen decoration at the new tile's x, keeping the
						// prefab's own y.
						float random = UnityEngine.Random.Range(0f,10f);
						if(random < 4.2f){
							int num = UnityEngine.Random.Range(0,FGObjects.Length);

							FGObjectsInGame[7] = Instantiate (FGObjects[num], new Vector3 (Foregrounds [3].transform.position.x, FGObjects [num].transform.position.y, 0), Quaternion.identity);
							if(fondo==false){
								FGObjectsInGame[7].transform.parent = this.Backgroundsfather.transform;
							}
							else{
								FGObjectsInGame[7].transform.parent = this.gameObject.transform;
							}
						}
						// Dropping back to 7 means the next right step triggers another roll.
						FGObjectCreate--;
					}

				}
			}

			// Background tiles use the same four-slot recycling with Backgrounddistance and are
			// always parented under Backgroundsfather.
			if (fondo) {
				if (player.transform.position.x < Backgrounds [1].transform.position.x) {
					Destroy (Backgrounds [3]);
					Backgrounds [3] = Backgrounds [2];
					Backgrounds [2] = Backgrounds [1];
					Backgrounds [1] = Backgrounds [0];
					Backgrounds [0] = Instantiate (BaseBackground, new Vector3 (Backgrounds [1].transform.position.x - Backgrounddistance, Backgrounds [1].transform.position.y, 0), Quaternion.identity);
					Backgrounds [0].transform.parent = Backgroundsfather.transform;
				}	
				
				if (player.transform.position.x > Backgrounds [2].transform.position.x) {
					Destroy (Backgrounds [0]);
					Backgrounds [0] = Backgrounds [1];
					Backgrounds [1] = Backgrounds [2];
					Backgrounds [2] = Backgrounds [3];
					Backgrounds [3] = Instantiate (BaseBackground, new Vector3 (Backgrounds [2].transform.position.x + Backgrounddistance, Backgrounds [2].transform.position.y, 0), Quaternion.identity);
					Backgrounds [3].transform.parent = Backgroundsfather.transform;
				}
			}

			MaquinaDeEstados ();

		}
		else {
			MaquinaDeEstados ();
		}
	}

	/// <summary>
	/// Reopens the camera between tiles 1 and 2 and zeroes ContadorPiso, so the next wave waits in
	/// state 0 until a new right-hand tile passes the camera max.
	/// </summary>
	public void permitirAvazar(){
		camera.GetComponent<CameraFollow> ().minXAndY.x = Foregrounds [1].transform.position.x;
		camera.GetComponent<CameraFollow> ().maxXAndY.x = Foregrounds [2].transform.position.x;
		ContadorPiso = 0;
	}

	/// <summary>
	/// Boss camera window is centred on tile 1, e.g. tile 1 at x = 100 and limit 8 gives 92 to 108;
	/// setting modoJefe also freezes tile recycling.
	/// </summary>
	public void modoJefeStart(){
		camera.GetComponent<CameraFollow> ().maxXAndY.x = Foregrounds [1].transform.position.x + LimiteHorizontallJefe;
		camera.GetComponent<CameraFollow> ().minXAndY.x = Foregrounds [1].transform.position.x - LimiteHorizontallJefe;
		modoJefe = true;
	}

	/// <summary>
	/// State 0 waits for progress, state 1 spawns the wave one enemy at a time, state 2 waits until
	/// every created enemy has been reported dead.
	/// </summary>
	private void MaquinaDeEstados(){
		switch (modoDeJuego) {
		case 0:
			//En estado de no creacion de Enemigos
			if (ContadorPiso > 0) {
				modoDeJuego = 1;
			}
			break;

		case 1:
			//Cuando cree inicie el modo de creacion de enemigos
			if(numEnemigosEtapa == 0){
				// Rolled only once per wave because numEnemigosEtapa stays nonzero until state 2
				// resets it; with min 3 and max 6 the wave has 3, 4 or 5 enemies.
				numEnemigosEtapa = UnityEngine.Random.Range(numMinEnemigos,numMaxEnemigos);

				Debug.Log("Case 1 Numero de Enemigos Etapa:"+numEnemigosEtapa);

				// Survival picks one group of three prefabs for the whole wave: roll 0 to 4 maps
				// to base 0, 3, 6, 9 or 12, so roll 2 gives prefabs 6, 7 or 8.
				if(survival){
					EnemyID = UnityEngine.Random.Range(0,5);
					switch (EnemyID){
						case 1: EnemyID = 3;
						break;
						case 2: EnemyID = 6;
						break;
						case 3: EnemyID = 9;
						break;
						case 4: EnemyID = 12;
						break;
						default: EnemyID = 0;
						break;
					}
				}


			}

			// The first spawn of a wave happens once the timer reaches 0, then one enemy every 1.5
			// s; numEnemigosCreados is incremented after CreacionEnemigo, so the first spawn still
			// sees 0.
			if(contadorCreacion<=0){
				int EnemigoAIngresar;
				if(!survival){
					EnemigoAIngresar = UnityEngine.Random.Range(0,Enemigos.Length);
				}else{
					EnemigoAIngresar = UnityEngine.Random.Range(0,3);
					EnemigoAIngresar = EnemigoAIngresar + EnemyID;
				}
				// The prefab's own enemy number chooses the setup branch; the array index is
				// passed so the enemy lands in that prefab's row.
				CreacionEnemigo(Enemigos[EnemigoAIngresar].GetComponent<ControladorEnemigo>().numeroEnemigo, EnemigoAIngresar);
				
				contadorCreacion = 1.5f;
				numEnemigosCreados++;

				Debug.Log("Enemigos Creados: "+numEnemigosCreados);


			}
			else{
				contadorCreacion = contadorCreacion - Time.deltaTime;
			}


			// When the created count reaches the wave size, spawning stops and state 2 waits for
			// the deaths.
			if(numEnemigosCreados == numEnemigosEtapa){
				modoDeJuego = 2;
				Debug.Log("Pasamos a Modo de Juego 2");
			}

			break;
			
		case 2:
			//Cuando todavia no mueren todos los enemigos
			if(numEnemigosCreados == numEnemigosDestruidos){
				// In boss mode outside a Restaurant level, counters are reset and state 0 waits
				// again; the wave size ceiling grows as in the other branches.
				if(modoJefe==true && Restaurant==false){
					numEnemigosCreados = 0;
					numEnemigosDestruidos = 0;
					numEnemigosEtapa = 0;

					contadorCreacion = 0;
					modoDeJuego = 0;

					if(numMaxEnemigos<numeroTotalEnemigos){
						numMaxEnemigos++;
						numMinEnemigos++;
					}
				}
				else{					
					// A Restaurant level outside survival hides the controls and enables
					// EndLevelScript; the code then goes on to the normal-level branch below as
					// well.
					if(Restaurant==true && survival == false){
						BotonesTotal.SetActive(false);
						Joystick.SetActive(false);
						GetComponent<EndLevelScript>().enabled = true;
					}
				// Survival skips the position check and returns straight to state 1 with fresh
				// counters, so waves follow without pause.
				if(survival == true){
					modoDeJuego = 1;
					numEnemigosCreados = 0;
					numEnemigosDestruidos = 0;
					numEnemigosEtapa = 0;
					
					contadorCreacion = 0;

							if(numMaxEnemigos<numeroTotalEnemigos){
								numMaxEnemigos++;
								numMinEnemigos++;
							}
						}
						else{
					// A normal wave counts as cleared only once the player is right of tile 1;
					// until then state 2 is checked again every frame.
					if(player.transform.position.x>Foregrounds[1].transform.position.x){

						RepeticionesTotales++;

						// With NumeroDeRepeticiones 4, clears 1 to 3 reopen the camera and the 4th
						// ends the level; an item drops after clears 2 and 4 would, but only clear
						// 2 reaches this branch.
						if(RepeticionesTotales < NumeroDeRepeticiones){
							permitirAvazar();
							modoDeJuego = 0;
							//Instancia de items en reemplazo de Barrel
							if(RepeticionesTotales % 2 == 0){
							// The item is chosen at random and placed 15 units right of and 1 unit
							// below spawner 2.
							int ItemAIngresar = UnityEngine.Random.Range(0,ContenedorDeItem.Length);
							GameObject	Item = Instantiate(ContenedorDeItem[ItemAIngresar], new Vector3(EnemySpawner[2].transform.position.x + 15, EnemySpawner[2].transform.position.y-1), Quaternion.identity);
								Item.transform.parent = this.gameObject.transform;
							}
						}
						else{
							// Last repetition: controls are hidden and EndLevelScript takes over.
							BotonesTotal.SetActive(false);
							Joystick.SetActive(false);
							GetComponent<EndLevelScript>().enabled = true;
						}	

						// Counters reset so the next wave is rolled fresh; a zero timer makes its
						// first spawn immediate.
						numEnemigosCreados = 0;
						numEnemigosDestruidos = 0;
						numEnemigosEtapa = 0;
						
						contadorCreacion = 0;
						modoDeJuego = 0;
						
						// Both bounds move together, e.g. 2 to 5 with a total of 6 becomes 3 to 6
						// and then stops growing.
						if(numMaxEnemigos<numeroTotalEnemigos){
							numMaxEnemigos++;
							numMinEnemigos++;
						}    
					}
					}
				}
			}
			break;
		}
	}


	/// <summary>
	/// Receives the dying enemy's type number, its prefab row and its slot in that row, and keeps
	/// the row packed where the type needs it before counting the death.
	/// </summary>
	public void MuerteEnemigo(int NumeroEnemigo, int EnemigoEnArreglo, int NumeroEnEscenario){
		switch(NumeroEnemigo){
		case 0://Orange
		case 3://Zombie Orange
			// For types that keep two flanking enemies in slots 0 and 1, the row is compacted when
			// more than one is alive, so no dead enemy stays in slot 0. With one, only the count drops.
			if(NumDeEnemigos[EnemigoEnArreglo]>1){

				// Slot 0 and 1 deaths shift later slots down and update each moved enemy's
				// NumeroEnEscenario, then give the new slot 1 the direction opposite to slot 0 and
				// behaviour 0. With enemies in slots 0, 1 and 2 and slot 0 dying, old 1 becomes 0
				// and old 2 becomes 1.
				if(NumeroEnEscenario<2){
					if(NumeroEnEscenario==0){
						for (int i = 0; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}

						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().comportamiento = 0;
					}
					else{
						for (int i = 1; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}
						
						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().comportamiento = 0;
					}
				}
				else{
					// From slot 2 up, the row is only shifted down; the two flankers are
					// untouched.
					for (int i = NumeroEnEscenario; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
						EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
						EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
					}
				}
			}
			// The highest filled slot still holds a reference after the shift, but it now sits at
			// index NumDeEnemigos, so the next CreacionEnemigo for this row overwrites it.
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;
			// This type and the others without slot handling only decrement their live count and
			// add to the wave's death count; slot contents stay as they are.
			case 1://Green
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;
			case 2://Molotov
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;
			case 4://Zombie Green
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 5://Cleaner
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 6://Ninja Black
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 7://Ninja White
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;
		case 8://Ninja Red
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 9://Suit Purple
			// Same two-flanker compaction as case 0, using the Suit_Purple_IA component for
			// direction and behaviour.
			if(NumDeEnemigos[EnemigoEnArreglo]>1){
			
				if(NumeroEnEscenario<2){
					if(NumeroEnEscenario==0){
						for (int i = 0; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}
						
						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().comportamiento = 0;
					}
					else{
						for (int i = 1; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}
						
						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().comportamiento = 0;
					}
				}
				else{
					for (int i = NumeroEnEscenario; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
						EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
						EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
					}
				}
			}
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 10://Suit Yellow
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 11://Suit Black
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 12://Soldier Fight
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 13://Soldier Gun
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		case 14://Soldier Knife
			// Same two-flanker compaction again, using the Soldier_Knife_IA component.
			if(NumDeEnemigos[EnemigoEnArreglo]>1){
			
				if(NumeroEnEscenario<2){
					if(NumeroEnEscenario==0){
						for (int i = 0; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}
						
						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
					}
					else{
						for (int i = 1; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
							EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
							EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
						}
						
						if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion==1){
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 2;
						}
						else{
							EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 1;
						}
						EnemigosEnJuego [EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
					}
				}
				else{
					for (int i = NumeroEnEscenario; i < NumDeEnemigos[EnemigoEnArreglo]-1; i++) {
						EnemigosEnJuego [EnemigoEnArreglo, i] = EnemigosEnJuego [EnemigoEnArreglo, i+1];
						EnemigosEnJuego [EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
					}
				}
			}
			NumDeEnemigos[EnemigoEnArreglo] -= 1;
			numEnemigosDestruidos++;
			break;	
		}
		// Every call adds to total kills and to the GameController's running total, whatever the
		// type.
		muertesTotales++;
		TotalControl.GetComponent<GameController>().SumarMuerteTotal();
	}

	/// <summary>
	/// Creates one enemy of the given type in the given prefab row, places it at a spawner, links
	/// it back to this controller and sets its behaviour. The new enemy goes into column
	/// NumDeEnemigos[row], and the count is raised at the end so that column becomes occupied.
	/// </summary>
	private void CreacionEnemigo(int NumeroEnemigo, int EnemigoEnArreglo){
		switch (NumeroEnemigo) {
		case 0:
			//Codigo de Naranjo Generico (Orange)
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;

			// controlador, NumeroEnEscenario and numeroEnArreglo are the values MuerteEnemigo
			// receives back when this enemy dies.
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			
			// The first two of this type flank the player with behaviour 0. Slot 0 gets direction
			// 1 if it spawned right of the player, else 2; slot 1 takes the opposite of slot 0.
			// With slot 0 at x = 30 and the player at x = 10, slot 0 gets 1 and slot 1 gets 2.
			// Third and later enemies get behaviour 1.
			if(NumDeEnemigos[EnemigoEnArreglo]<2){
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().comportamiento = 0;
				int d;
				if(EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.position.x>player.transform.position.x){
					d = 1;
				}
				else{
					d = 2;
				}
				
				if(NumDeEnemigos[EnemigoEnArreglo]<1){
					EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = d;
				}
				else{
					if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion==1){
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = 2;
					}
					else{
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = 1;
					}
				}
			}
			else{
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<EnemigosIA>().comportamiento = 1;
			}
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 1:
			//Codigo de Verde (Pandillero)
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().comportamiento = 2;
			
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 2:
			//Codigo de Rubi (Molotov)
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 3:
			//Codigo de Zombie Orange
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;

			// Same flank rule as case 0, through Zombie_Orange_IA.
			if(NumDeEnemigos[EnemigoEnArreglo]<2){
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().comportamiento = 0;
				int d;
				if(EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.position.x>player.transform.position.x){
					d = 1;
				}
				else{
					d = 2;
				}
				
				if(NumDeEnemigos[EnemigoEnArreglo]<1){
					EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = d;
				}
				else{
					if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Zombie_Orange_IA>().direccion==1){
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = 2;
					}
					else{
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = 1;
					}
				}
			}
			else{
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().comportamiento = 1;
			}
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 4:
			//Codigo de Zombie Verde
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			// Behaviour 2, no flank logic.
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 5:
			// Cases 5 to 8 repeat the generic setup with their own AI components and behaviour 2.
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 6:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 7:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 8:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 9:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;

			// Same flank rule as case 0, through Suit_Purple_IA.
			if(NumDeEnemigos[EnemigoEnArreglo]<2){
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().comportamiento = 0;
				int d;
				if(EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.position.x>player.transform.position.x){
					d = 1;
				}
				else{
					d = 2;
				}
				
				if(NumDeEnemigos[EnemigoEnArreglo]<1){
					EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = d;
				}
				else{
					if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion==1){
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = 2;
					}
					else{
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = 1;
					}
				}
			}
			else{
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().comportamiento = 1;
			}
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		case 10:
			// Cases 10 to 13 repeat the generic setup with behaviour 2.
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
			case 11:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
			case 12:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
			case 13:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().comportamiento = 2;
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
			case 14:
			if(numEnemigosCreados==0){
				SpawnerPorSalir = UnityEngine.Random.Range(0,3);
			}else{
				SpawnerPorSalir = UnityEngine.Random.Range(0,EnemySpawner.Length);
			}
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]] = Instantiate (Enemigos [EnemigoEnArreglo], new Vector3 (EnemySpawner [SpawnerPorSalir].transform.position.x, EnemySpawner [SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.parent = this.gameObject.transform;
			
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().controlador = this.gameObject;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;

			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
			EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;


			// Same flank rule as case 0, through Soldier_Knife_IA.
			if(NumDeEnemigos[EnemigoEnArreglo]<2){
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
				int d;
				if(EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].transform.position.x>player.transform.position.x){
					d = 1;
				}
				else{
					d = 2;
				}
				
				if(NumDeEnemigos[EnemigoEnArreglo]<1){
					EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = d;
				}
				else{
					if(EnemigosEnJuego [EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion==1){
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = 2;
					}
					else{
						EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = 1;
					}
				}
			}
			else{
				EnemigosEnJuego [EnemigoEnArreglo, NumDeEnemigos [EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().comportamiento = 1;
			}
			
			NumDeEnemigos[EnemigoEnArreglo] += 1;
			
			break;
		}
	}

	/// <summary>
	/// Toggles pause. Time.timeScale 0 stops every deltaTime-based timer here: spawn delay, combo
	/// display and play time. On resume the special button reappears only if the player's energy
	/// equals Originalenergy.
	/// </summary>
	public void Pausa(string algo){
		if (pause == false) {
			pause = true;
			Time.timeScale = 0f;

			BotonesDerecho.SetActive(false);
			Joystick.SetActive (false);
			PausaMenu.SetActive (true);
			SuperBoton.SetActive(false);

		}
		else{
			pause = false;
			Time.timeScale = 1f;
			BotonesDerecho.SetActive(true);
			SuperBoton.SetActive(player.GetComponent<PlayerControl>().energy == player.GetComponent<PlayerControl>().Originalenergy);
			Joystick.SetActive (true);
			PausaMenu.SetActive (false);
		}
	}

	/// <summary>
	/// Same toggle as Pausa, for callers that pass no argument.
	/// </summary>
	public void Pausando(){
		if (pause == false) {
			pause = true;
			Time.timeScale = 0f;

			BotonesDerecho.SetActive(false);
			Joystick.SetActive (false);
			PausaMenu.SetActive (true);
			SuperBoton.SetActive(false);
		}
		else{
			pause = false;
			Time.timeScale = 1f;
			BotonesDerecho.SetActive(true);
			SuperBoton.SetActive(player.GetComponent<PlayerControl>().energy == player.GetComponent<PlayerControl>().Originalenergy);
			Joystick.SetActive (true);
			PausaMenu.SetActive (false);
		}
	}

	public void RegresarMenuPrincipal(){
		// Time scale is restored first, so a return from the paused state does not leave the game
		// frozen.
		Time.timeScale=1f;
		TotalControl.GetComponent<GameController>().ReturnMainMenu();
	}

	/// <summary>
	/// Returns the state machine's current state: 0 waiting, 1 spawning, 2 waiting for deaths.
	/// </summary>
	public int GetMododeJuego(){
		return modoDeJuego;
	}

	/// <summary>
	/// The hit is applied in the next Update; zeroing both timers restarts the display and cancels
	/// any pending fade-out reset.
	/// </summary>
	public void ContadorIncrementar(){

	    IncrCont = true;
		HitTime = 0;
		FadeTime = 0;
		
	}

	/// <summary>
	/// Ends the combo at once: HUD hidden, count zeroed and label reset.
	/// </summary>
	public void DamageContadorReset(){
		Hit.CrossFadeAlpha(0.0f, 0.001f, true);
		NumberC.CrossFadeAlpha(0.0f, 0.001f, true);
		Splat.CrossFadeAlpha(0.0f, 0.001f, true);
		sumar = 0;
		Hit.text = "HIT";
		FadeTime = 0;
	}

	public void ActivateSBoton(){
		SuperBoton.SetActive(true);
	}

	public void DeactivateSBoton(){
		SuperBoton.SetActive(false);
	}

	/// <summary>
	/// The player is detached and its control disabled before GameController changes level; Unity
	/// destroys children along with their parent, so detaching keeps the player out of this
	/// object's destruction.
	/// </summary>
	public void nextLevel(){
		player.transform.parent = null;
		player.GetComponent<PlayerControl> ().enabled = false;
		TotalControl.GetComponent<GameController>().ChangeLevel();
	}

	public int ReturnMaximoCombo(){
		return comboTotal;
	}

	public int ReturnMaximoMuertes(){
		return muertesTotales;
	}

	public void ReducirVida(){
		TotalControl.GetComponent<GameController>().RestLife();
	}

	public int ReturnScore(){
		return LevelScore;
	}

	/// <summary>
	/// Each coin adds one point.
	/// </summary>
	public void controllCoins(){
		LevelScore ++;
	}

	/// <summary>
	/// Outside survival a time bonus of 100000 divided by whole seconds played is added with
	/// integer division, e.g. 250.7 s gives 100000 / 250 = 400. The result is then reported with
	/// IdDeEscenario.
	/// </summary>
	public void GetFinalScore(){
		if (survival == false) {
			LevelScore = LevelScore + (100000/(int)tiempoTotalDeJuego);
		}

		TotalControl.GetComponent<GameController>().GetFinalLevelScore(IdDeEscenario ,LevelScore);
	}

	/// <summary>
	/// Ends a survival run the same way a normal level ends: controls hidden, EndLevelScript
	/// enabled.
	/// </summary>
	public void survivalEnd(){

		BotonesTotal.SetActive(false);
		Joystick.SetActive(false);
		GetComponent<EndLevelScript>().enabled = true;
	}









}
