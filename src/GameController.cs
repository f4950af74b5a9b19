using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Controlador total: sits on the persistent object tagged "TotalController". Keeps what outlives a
/// scene in PlayerPrefs (lives, coins, progress per character, best scores, kills, finished flags,
/// upgrade levels), moves between scenes with the ad banner shown only in the main menu, and passes
/// scores and achievements to Google_Play_Manager.
/// </summary>
public class GameController : MonoBehaviour {

	/// <summary>
	/// Player prefab per character: 0 Alexia, 1 Charlie.
	/// </summary>
	public GameObject[] Jugadores;

	/// <summary>
	/// Panel shown when the player dies with no lives left.
	/// </summary>
	public GameObject MenuMuerte;

	/// <summary>
	/// Scene of each level-select entry, per character (the same numbers as MenuControl's).
	/// </summary>
	public int[] IniciosAlexia = new int[5];
	public int[] IniciosCharlie = new int[5];

	/// <summary>
	/// Last scene of each character's story; ChangeLevel goes back to the menu after it.
	/// </summary>
	public int[] UltimoNivel = new int[2];

	public int NivelSupervivencia;

	public int Dificultad = 1;

	public bool startedMainMenu;

	const int VidasIniciales = 3;

	int personaje;
	GameObject levelController;
	GameObject menuMuerteActivo;

	void Awake () {
		// The menu scene brings its own TotalController each time it loads; the first one stays.
		if (GameObject.FindGameObjectsWithTag ("TotalController").Length > 1) {
			Destroy (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		// The death menu shows an interstitial, which only a request creates.
		FU_Ads.RequestInterstitial ();
		FU_Ads.ShowAdsBanner ();
	}

	Google_Play_Manager PlayManager(){
		return GetComponent<Google_Play_Manager> ();
	}

	int[] Inicios(int personajeSel){
		return personajeSel == 0 ? IniciosAlexia : IniciosCharlie;
	}

	void Guardar(string clave, int valor){
		PlayerPrefs.SetInt (clave, valor);
		PlayerPrefs.Save ();
	}

	#region Scene flow
	public void SetLvlContr(){
		levelController = GameObject.FindGameObjectWithTag ("LevelController");
	}

	public void SetPlayerSelc(int personajeSel){
		personaje = personajeSel;
	}

	/// <summary>
	/// The selected character comes in at a level-select entry; a level continued mid-story, such as
	/// the motorcycle level, brings its own player.
	/// </summary>
	public void SelectLevel(int escena){
		Guardar ("Historia" + personaje, 1);
		RecordLevel (escena);
		if (System.Array.IndexOf (Inicios (personaje), escena) >= 0) {
			SpawnPlayer ();
		}
		FU_Ads.KillAd ();
		SceneManager.LoadScene (escena);
	}

	public bool GetStoryStart(int personajeSel){
		return PlayerPrefs.GetInt ("Historia" + personajeSel) == 1;
	}

	public int GetLeveltoPlay(int personajeSel){
		return PlayerPrefs.GetInt ("Nivel" + personajeSel, Inicios (personajeSel) [0]);
	}

	public bool ReturnLevelSelect(int personajeSel, int nivel){
		return nivel == 0 || PlayerPrefs.GetInt ("NivelMaximo" + personajeSel) >= Inicios (personajeSel) [nivel];
	}

	public void ChangeLevel(){
		int actual = SceneManager.GetActiveScene ().buildIndex;
		if (actual >= UltimoNivel [personaje]) {
			FU_Ads.ShowAdsBanner ();
			SceneManager.LoadScene (0);
			return;
		}
		RecordLevel (actual + 1);
		SceneManager.LoadScene (actual + 1);
	}

	void RecordLevel(int escena){
		Guardar ("Nivel" + personaje, escena);
		if (escena > PlayerPrefs.GetInt ("NivelMaximo" + personaje)) {
			Guardar ("NivelMaximo" + personaje, escena);
		}
	}

	public void ReturnMainMenu(){
		Destroy (GameObject.FindGameObjectWithTag ("Player"));
		FU_Ads.ShowAdsBanner ();
		SceneManager.LoadScene (0);
	}

	public void startSurvival(){
		SpawnPlayer ();
		FU_Ads.KillAd ();
		SceneManager.LoadScene (NivelSupervivencia);
	}

	/// <summary>
	/// The selected character comes into the level, kept across the load, unless a player is there.
	/// </summary>
	void SpawnPlayer(){
		if (GameObject.FindGameObjectWithTag ("Player") == null) {
			DontDestroyOnLoad (Instantiate (Jugadores [personaje]));
		}
	}
	#endregion

	#region Lives and death
	public int GetLife(){
		return PlayerPrefs.GetInt ("Vidas", VidasIniciales);
	}

	public void RestLife(){
		if (GetLife () > 0) {
			Guardar ("Vidas", GetLife () - 1);
		}
	}

	public void ShowDeathMenu(bool sinVidas){
		if (!sinVidas) {
			FU_Ads.ShowInterstitial ();
		} else if (menuMuerteActivo == null) {
			menuMuerteActivo = Instantiate (MenuMuerte);
			menuMuerteActivo.transform.parent = levelController.transform;
			menuMuerteActivo.GetComponentInChildren<Collider_BroadCastMessage_Simple> ().messageListener = levelController;
		}
	}
	#endregion

	#region Scores and Play Games
	public void HitComboAchievement(int combo){
		PlayManager ().desbloqueandohitcombo (combo);
	}

	public void SumarMuerteTotal(){
		Guardar ("Muertes", PlayerPrefs.GetInt ("Muertes") + 1);
		PlayManager ().deathDesbloqueado (PlayerPrefs.GetInt ("Muertes"));
	}

	public void GetFinalLevelScore(int nivel, int score){
		if (score > GetHighScoreofLevel (nivel)) {
			Guardar ("Score" + nivel, score);
		}
		PlayManager ().PostingScoreLeaderboard (nivel, score);
		PlayManager ().UnlockLevelAchivement (nivel, personaje);
	}

	public int GetHighScoreofLevel(int nivel){
		return PlayerPrefs.GetInt ("Score" + nivel);
	}

	public bool checkifLogin(){
		return PlayManager ().returnlogin ();
	}

	public void IniciarSesion(){
		PlayManager ().SignIn ();
	}

	public void MostrarAchievements(){
		PlayManager ().MostrarAchievements ();
	}

	public void MostrarLeaderboards(){
		PlayManager ().MostrarLeaderboards ();
	}

	public void setFinishingGame(int personajeSel){
		Guardar ("Final" + personajeSel, 1);
	}

	public bool consultFinishGame(int personajeSel){
		return PlayerPrefs.GetInt ("Final" + personajeSel) == 1;
	}
	#endregion

	#region Difficulty and upgrades
	public void ResetDificulty(){
		Dificultad = 1;
	}

	public int ReturnpunchModifier(){
		return PlayerPrefs.GetInt ("punchModifier", 1);
	}

	public int ReturnkickModifier(){
		return PlayerPrefs.GetInt ("kickModifier", 1);
	}

	public int ReturnhealthModifier(){
		return PlayerPrefs.GetInt ("healthModifier", 1);
	}

	public int ReturnsuperChargeModifier(){
		return PlayerPrefs.GetInt ("superChargeModifier", 1);
	}

	public int ReturnsuperPowerModifier(){
		return PlayerPrefs.GetInt ("superPowerModifier", 1);
	}
	#endregion

	#region Coins, hearts and store
	public void AddCoins(int monedas){
		Guardar ("Monedas", PlayerPrefs.GetInt ("Monedas") + monedas);
	}

	void AddLives(int vidas){
		Guardar ("Vidas", GetLife () + vidas);
	}

	void Comprar(string producto, System.Action alPagar){
		Store.Purchase (producto, pagado => {
			if (pagado) {
				alPagar ();
			}
		});
	}

	public void Buy130Coins(){ Comprar ("coins130", () => AddCoins (130)); }
	public void Buy300Coins(){ Comprar ("coins300", () => AddCoins (300)); }
	public void Buy750Coins(){ Comprar ("coins750", () => AddCoins (750)); }
	public void Buy1900Coins(){ Comprar ("coins1900", () => AddCoins (1900)); }
	public void Buy4Hearts(){ Comprar ("hearts4", () => AddLives (4)); }
	public void Buy9Hearts(){ Comprar ("hearts9", () => AddLives (9)); }
	public void Buy21Hearts(){ Comprar ("hearts21", () => AddLives (21)); }
	public void Buy48Hearts(){ Comprar ("hearts48", () => AddLives (48)); }

	/// <summary>
	/// "$0.01" is what CheckPriceTag leaves unshown, for a product the store has no price for.
	/// </summary>
	public string ReturnCoinsPrice(string producto){
		return Store.Price (producto) ?? "$0.01";
	}

	public bool isChartboostWorking(){
		return RewardVideo.IsAvailable ();
	}

	public void ShowRewardVideo(){
		RewardVideo.Show (vista => {
			if (vista) {
				AddLives (1);
			}
		});
	}
	#endregion
}
