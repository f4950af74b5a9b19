using UnityEngine;

/// <summary>
/// Clase del MenuControl
/// </summary>
public class MenuControl : MonoBehaviour
{

	/// <summary>
	/// El menu
	/// </summary>
	public GameObject menu;
	
	/// <summary>
	/// El logo
	/// </summary>
	public GameObject Logo;
	
	/// <summary>
	/// El menú de selección de personaje
	/// </summary>
	public GameObject EligePersonaje;
	
	/// <summary>
	/// El menú de selección de nivel
	/// </summary>
	public GameObject EligeNivel;
	
	/// <summary>
	/// Los números de Alexia
	/// </summary>
	public GameObject NumerosAlexia;
	
	/// <summary>
	/// Los números de Charlie
	/// </summary>
	public GameObject NumerosCharlie;
	
	/// <summary>
	/// La opción de jugar
	/// </summary>
	public GameObject opcionParaJugar;
	
	/// <summary>
	/// El botón de continuar
	/// </summary>
	public GameObject continuarOpcion;
	
	/// <summary>
	/// El menú principal
	/// </summary>
	public GameObject MainMenu;
	
	/// <summary>
	/// El submenú de la tienda
	/// </summary>
	public GameObject SubTienda;
	
	/// <summary>
	/// Las opciones
	/// </summary>
	public GameObject Opciones;
	
	/// <summary>
	/// El botón de chartboost
	/// </summary>
	public GameObject ChartboostButton;
	
	/// <summary>
	/// el sonido de botón
	/// </summary>
	public GameObject BotonSound;
	
	/// <summary>
	/// Las mejoras
	/// </summary>
	public GameObject Mejoras;
	
	/// <summary>
	/// Los creditos
	/// </summary>
	public GameObject Credits;
	
	/// <summary>
	/// El botón de inicio de sesión
	/// </summary>
	public GameObject LogInButton;
	
	/// <summary>
	/// El inicio de los niveles de Alexia
	/// </summary>
	public int[] IniciosAlexia = new int[5];
	
	/// <summary>
	/// El inicio de los niveles de Charlie
	/// </summary>
	public int[] IniciosCharlie = new int[5];
	
	/// <summary>
	/// El controlador total
	/// </summary>
	GameObject TotalControl;
	
	/// <summary>
	/// El personaje elegido
	/// </summary>
	int personaje;

	// Use this for initialization
	void Start ()
	{
		TotalControl = GameObject.FindGameObjectWithTag ("TotalController");
		TotalControl.GetComponent<GameController> ().SetLvlContr ();
		// Coming back from a level skips the splash and opens character selection directly.
		if (TotalControl.GetComponent<GameController> ().startedMainMenu) {
			returnfromGame ();
		}
	}

	/// <summary>
	/// El método update
	/// </summary>
	void Update ()
	{
		// The login button shows only while no session is active; checked every frame.
		LogInButton.SetActive (!TotalControl.GetComponent<GameController> ().checkifLogin ());
	}

	/// <summary>
	/// Comprar 130 monedas
	/// </summary>
	public void Compra130Coins ()
	{
		TotalControl.GetComponent<GameController> ().Buy130Coins ();
	}

	/// <summary>
	/// Comprar 300 monedas
	/// </summary>
	public void Compra300Coins ()
	{
		TotalControl.GetComponent<GameController> ().Buy300Coins ();
	}

	/// <summary>
	/// Comprar 750 monedas
	/// </summary>
	public void Compra750Coins ()
	{
		TotalControl.GetComponent<GameController> ().Buy750Coins ();
	}

	/// <summary>
	/// Comprar 1900 monedas
	/// </summary>
	public void Compra1900Coins ()
	{
		TotalControl.GetComponent<GameController> ().Buy1900Coins ();
	}

	/// <summary>
	/// Comprar 4 corazones
	/// </summary>
	public void Compra4Hearts ()
	{
		TotalControl.GetComponent<GameController> ().Buy4Hearts ();
	}

	/// <summary>
	/// Comprar 9 corazones
	/// </summary>
	public void Compra9Hearts ()
	{
		TotalControl.GetComponent<GameController> ().Buy9Hearts ();
	}

	/// <summary>
	/// Comprar 21 corazones
	/// </summary>
	public void Compra21Hearts ()
	{
		TotalControl.GetComponent<GameController> ().Buy21Hearts ();
	}

	/// <summary>
	/// Comprar 48 corazones
	/// </summary>
	public void Compra48Hearts ()
	{
		TotalControl.GetComponent<GameController> ().Buy48Hearts ();
	}

	/// <summary>
	/// Mostrar logros
	/// </summary>
	public void ShowAchievements ()
	{
		TotalControl.GetComponent<GameController> ().MostrarAchievements ();
	}

	/// <summary>
	/// Mostrar tablas de la fama
	/// </summary>
	public void ShowLeaderboards ()
	{
		TotalControl.GetComponent<GameController> ().MostrarLeaderboards ();
	}

	/// <summary>
	/// Mostrar menú de Mejoras
	/// </summary>
	public void UpgradesMenu ()
	{
		Mejoras.SetActive (true);
		MainMenu.SetActive (false);
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Mostrar menú de creditos
	/// </summary>
	public void CreditsMenu ()
	{
		Opciones.SetActive (false);
		Instantiate (BotonSound);
		Credits.SetActive (true);
	}

	/// <summary>
	/// Return del menú de creditos
	/// </summary>
	public void ReturnCreditsMenu ()
	{
		Opciones.SetActive (true);
		Credits.SetActive (false);
	}

	/// <summary>
	/// Botón retornar que sale de la app
	/// </summary>
	public void ReturnQuitApp ()
	{
		Application.Quit ();
	}

	/// <summary>
	/// Return al menú de las opciones
	/// </summary>
	public void ReturnUpgradesMenu ()
	{
		Mejoras.SetActive (false);
		MainMenu.SetActive (true);
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Invocar el submenu de la tienda
	/// </summary>
	public void HeartsSubMenu ()
	{
		MainMenu.SetActive (false);
		SubTienda.SetActive (true);
		// The reward button is shown only while the ad service reports itself as working.
		if (!TotalControl.GetComponent<GameController> ().isChartboostWorking ()) {
			ChartboostButton.SetActive (false);
		} else {
			ChartboostButton.SetActive (true);
		}
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Invocar al menú de opciones
	/// </summary>
	public void OpcionesMenu ()
	{
		Instantiate (BotonSound);
		MainMenu.SetActive (false);
		Opciones.SetActive (true);
	}

	/// <summary>
	/// Devuelve del menú de opciones al principal
	/// </summary>
	public void ReturnOpcionesMenu ()
	{
		Instantiate (BotonSound);
		MainMenu.SetActive (true);
		Opciones.SetActive (false);
	}

	/// <summary>
	/// Retorna del submenú de la tienda al principal
	/// </summary>
	public void ReturnHeartsSubMenu ()
	{
		Instantiate (BotonSound);
		MainMenu.SetActive (true);
		SubTienda.SetActive (false);
	}

	/// <summary>
	/// Invocar el menú principal
	/// </summary>
	public void menuPrincipal ()
	{
		menu.SetActive (false);
		Logo.SetActive (false);
		MainMenu.SetActive (true);
		Instantiate (BotonSound);
		// Marks that the splash was passed so later loads of this scene go straight to character
		// selection.
		TotalControl.GetComponent<GameController> ().startedMainMenu = true;
	}

	/// <summary>
	/// Invocar los menús despues del juego
	/// </summary>
	public void returnfromGame ()
	{
		menu.SetActive (false);
		Logo.SetActive (false);
		EligePersonaje.SetActive (true);
	}

	/// <summary>
	/// Invocar la selección de personaje
	/// </summary>
	public void CSelection ()
	{
		MainMenu.SetActive (false);
		EligePersonaje.SetActive (true);
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Retornar a la selección de personaje
	/// </summary>
	public void ReturnCSelection ()
	{
		MainMenu.SetActive (true);
		EligePersonaje.SetActive (false);
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Cargar opción de jugar de un personaje
	/// </summary>
	public void CargarOpcionJugar (int personajeSel)
	{//0  es Alexia 1 es Charlie
		personaje = personajeSel;
		EligePersonaje.SetActive (false);
		opcionParaJugar.SetActive (true);
		// Continue only takes clicks once the selected character has a story started; disabling
		// the collider blocks input without hiding the button.
		if (!TotalControl.GetComponent<GameController> ().GetStoryStart (personaje)) {
			continuarOpcion.GetComponent<BoxCollider2D> ().enabled = false;
		} else {
			continuarOpcion.GetComponent<BoxCollider2D> ().enabled = true;
		}
		Instantiate (BotonSound);
	}

	/// <summary>
	/// RetornaaArecuperar la opción de jugar
	/// </summary>
	public void ReturnCargarOpcionJugar ()
	{
		EligePersonaje.SetActive (true);
		opcionParaJugar.SetActive (false);
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Iniciar nuevo juego
	/// </summary>
	public void IniciarNuevoJuego ()
	{
		// The character is set before the level load in every start path; any index other than 0
		// or 1 loads no level.
		TotalControl.GetComponent<GameController> ().SetPlayerSelc (personaje);
		if (personaje == 0) {
			TotalControl.GetComponent<GameController> ().SelectLevel (IniciosAlexia [0]);
		}
		if (personaje == 1) {
			TotalControl.GetComponent<GameController> ().SelectLevel (IniciosCharlie [0]);
		}
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Cargar nivel histórico
	/// </summary>
	public void CargarNivel ()
	{
		TotalControl.GetComponent<GameController> ().SetPlayerSelc (personaje);
		opcionParaJugar.SetActive (false);
		EligeNivel.SetActive (true);
		// Only the number panel of the selected character is shown, and the same one is hidden on
		// return.
		if (personaje == 0) {
			NumerosAlexia.SetActive (true);
			EligeNivel.GetComponent<CheckLevelToOn> ().CargaAlexia ();
		}
		if (personaje == 1) {
			NumerosCharlie.SetActive (true);
			EligeNivel.GetComponent<CheckLevelToOn> ().CargaCharlie ();
		}
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Iniciar supervivencia
	/// </summary>
	public void SurvivalStart ()
	{
		TotalControl.GetComponent<GameController> ().SetPlayerSelc (personaje);
		TotalControl.GetComponent<GameController> ().startSurvival ();
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Retornar a CargarNivel
	/// </summary>
	public void ReturnCargarNivel ()
	{
		opcionParaJugar.SetActive (true);
		EligeNivel.SetActive (false);
		if (personaje == 0) {
			NumerosAlexia.SetActive (false);
		}
		if (personaje == 1) {
			NumerosCharlie.SetActive (false);
		}
		Instantiate (BotonSound);
	}

	/// <summary>
	/// Obtener el nivel seleccionado para jugar
	/// </summary>
	public void NivelparaIr (int numero)
	{
		TotalControl.GetComponent<GameController> ().SelectLevel (numero);
	}

	/// <summary>
	/// Continuar a iniciar
	/// </summary>
	public void continuarHistoria ()
	{//cargar segun el personaje al nivel que le toque
		TotalControl.GetComponent<GameController> ().SetPlayerSelc (personaje);
		// Loads the level stored for the selected character's progress.
		TotalControl.GetComponent<GameController> ().SelectLevel (TotalControl.GetComponent<GameController> ().GetLeveltoPlay (personaje));
	}

	/// <summary>
	/// Mostrar videos de recompensa
	/// </summary>
	public void ShowRecompensaVideo ()
	{//  Video de  recompensa
		TotalControl.GetComponent<GameController> ().ShowRewardVideo ();
		Debug.Log ("Recompensa");
	}

	/// <summary>
	/// Iniciar login
	/// </summary>
	public void startLogin ()
	{
		TotalControl.GetComponent<GameController> ().IniciarSesion ();
	}
}
