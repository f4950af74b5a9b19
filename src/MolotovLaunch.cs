using UnityEngine;

/// <summary>
/// Script encargado de lanzamiento de Molotov
/// </summary>
public class MolotovLaunch : MonoBehaviour {
	/// <summary>
	/// Estado del piso actual
	/// </summary>
	public float ground;

	/// <summary>
	/// El valor a moverse en un paso
	/// </summary>
	public float stepValue;

	/// <summary>
	/// El limite superior del salto
	/// </summary>
	public float limiteSuperiorSalto = 0.3f;

	/// <summary>
	/// El decremento de salto
	/// </summary>
	public float decreaseJump = 0.95f;

	/// <summary>
	/// La máxima velocidad de la botella
	/// </summary>
	public float maxSpeed = 4f;

	/// <summary>
	/// La animación del objeto lanzado a ejecutar al tocar el piso
	/// </summary>
	public GameObject explosion;

	/// <summary>
	/// Como sonara el sonido de fuego
	/// </summary>
	public GameObject SoundFX;

	/// <summary>
	/// Para determinar si el salto acabo
	/// </summary>
	private bool jumpEnd;

	/// <summary>
	/// El incremento de salto
	/// </summary>
	private float j;

	/// <summary>
	/// El incremento de h
	/// </summary>
	private float h;

	/// <summary>
	/// El objeto que contiene al player
	/// </summary>
	private GameObject player;

	/// <summary>
	/// El lugar del objetivo
	/// </summary>
	Vector3 Objetivo;

	/// <summary>
	/// La explosión
	/// </summary>
	GameObject expl;


	/// <summary>
	/// Inicialización del objeto
	/// </summary>
	void Start () {
		// Target is fixed at launch: the player's x and 0.2 below the player's ground, so a moving
		// player can dodge it.
		player = GameObject.FindGameObjectWithTag("Player");
		ground = player.GetComponent<PlayerControl>().ground;
		Objetivo = new Vector3(player.transform.position.x,player.GetComponent<PlayerControl>().ground-0.2f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves at stepValue units per second; MoveTowards lands exactly on the target, making the
		// equality below reliable.
		float velocity = stepValue * Time.deltaTime;
		Vector3 movimientos = Vector3.MoveTowards(transform.position, Objetivo, velocity);
		transform.position = movimientos;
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
		
		// On arrival spawns the fire half a unit lower, passes the ground captured at launch,
		// plays the sound and removes the bottle.
		if(this.transform.position == Objetivo)
		{
			expl = Instantiate(explosion,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y-0.5f,0f),Quaternion.identity);
			expl.GetComponent<ExplosionBehav>().ground = ground;
			expl.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
			Instantiate(SoundFX,transform.position,Quaternion.identity);
			Destroy(gameObject);
		}		
		
		
		
	}
}
