/*
 * Controls a motorcycle-riding enemy whose life is scaled by difficulty. The state machine moves
 * it between marker objects (state 0), rides up beside the player to drop tacks (1) or throw a
 * kunai (2), or explodes and drifts away once dead (3). Update then copies its y into ground,
 * recomputes sprite sorting against the player's ground and runs a short damage flash. Hits tagged
 * "WeaponEnemy" set damageMoto and subtract life by the player's modifiers, and life under 10
 * reports the death to ControlNivelMoto.
 */
using UnityEngine;


public class Ninja_Motorcycle_IA : MonoBehaviour
{

    public GameObject TacksPrefab;
    public GameObject KunaiPrefab;
    public GameObject Point;
    public GameObject[] InidicadorMovimiento;
    public float ground;
    public GameObject SombraNinja;

    public GameObject MotorcycleBody;
    public GameObject MotorcucleSombra;
    public GameObject Wheels;
    public GameObject WheelsSombra;

    public Material Original;
    public Material Damage;

    private bool damageMoto = false;
    private float damageCount = 0f;

	private float cambiarComportamiento;

	private Animator animPlayer;
	private GameObject player;


    private SpriteRenderer spriteRenderer;
	private GameObject levelControl;

    private int estadoMotoNinja = 0;
    private float step;
    private Vector3 movimiento;
    private float timeNextAction;
    private bool stanby;
    private Vector3 positionToMove;
    private int indicadorAMover;
    private float playerGround;
    private float subplayerGround;
    private float subground;
    private int render;




    public GameObject explocionPrefab;
    private GameObject Explocion;

    public float ModificadorIndividual;
    private float ContadorDestruccion =0;
    private bool ExplYea = true;
    private float life = 250;

    private GameObject TotalControl;
    private int dificultad;
    private int punchModifier, kickModifier;


	void Start()
	{
        
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        dificultad = TotalControl.GetComponent<GameController>().Dificultad;
        punchModifier = TotalControl.GetComponent<GameController>().ReturnpunchModifier();
        kickModifier = TotalControl.GetComponent<GameController>().ReturnkickModifier();
        
        // Out-of-range difficulty is forced to 1 and reset in GameController. Life is then 250 at
        // 1, 125 at 0 and 500 at 2.
        if(dificultad < 0 || dificultad > 2){
            dificultad = 1;
            TotalControl.GetComponent<GameController>().ResetDificulty();
        }
        if(dificultad == 0){
            life = life/2;
        }else if(dificultad == 2){
            life = life*2;
        }

       

		player = GameObject.FindGameObjectWithTag("Player");
		animPlayer = gameObject.GetComponent<Animator>();
        playerGround = player.GetComponent<PlayerMotorcycleControl>().ground;
		spriteRenderer = GetComponent<SpriteRenderer>();
        levelControl = GameObject.FindGameObjectWithTag("LevelController");
        gameObject.transform.parent = levelControl.transform;
	}

	void Update()
	{

        MaquinaDeEstados();
        

        // The player's bullets compare their own ground against this value.
        ground = transform.position.y;
        playerGround = player.GetComponent<PlayerMotorcycleControl>().ground;

        spriteRenderer.sortingOrder = GetSortingOrder();
        MotorcycleBody.GetComponent<SpriteRenderer>().sortingOrder = spriteRenderer.sortingOrder;
        // The body shares the rider's order, and the wheels sit two below it.
        Wheels.GetComponent<SpriteRenderer>().sortingOrder = spriteRenderer.sortingOrder-2;

        SombraNinja.GetComponent<ClonSombraGenerico>().GiveSortingOrder(spriteRenderer.sortingOrder);
            

        if (damageCount > 0) {
            damageCount += Time.deltaTime;
            if (damageCount > 0.04f) {
                damageCount = 0f;
                spriteRenderer.material = Original;
                MotorcycleBody.GetComponent<SpriteRenderer>().material = Original;
                Wheels.GetComponent<SpriteRenderer>().material = Original;
                }
        }

        // Consumes the flag set by OnTriggerEnter2D: applies Damage and starts damageCount at this
        // frame's deltaTime. The block above then adds to it and restores Original after 0.04 s.
        if (damageMoto == true) {
            damageMoto = false;
            spriteRenderer.material = Damage;
            MotorcycleBody.GetComponent<SpriteRenderer>().material = Damage;
            Wheels.GetComponent<SpriteRenderer>().material = Damage;
            damageCount += Time.deltaTime;
        }

        // Setting life to -110 keeps later hits below -100, so this check stays false afterwards.
        if(life < 10 && life > -100){
            estadoMotoNinja = 3;
            life = -110;
            levelControl.GetComponent<ControlNivelMoto>().RegistrarMuerteMoto();
        }
	}

	void MaquinaDeEstados(){

        

		switch(estadoMotoNinja){
			case 0:
                if (timeNextAction<=0f){
                    // The wait at each marker is 0.2 to 0.5 + ModificadorIndividual seconds.
                    timeNextAction = Random.Range(0.2f, 0.5f + ModificadorIndividual);
               
                    

					stanby = false;
                    // Picks a marker index from 0 to 4 that differs from the current one.
                    // indicadorAMover starts at 0, so the first pick is 1 to 4, and the array
                    // needs at least five entries.
                    int siguiente = Random.Range(0, 5);
                    
                    while(siguiente == indicadorAMover){
                       siguiente = Random.Range(0,5);
                    } 

                    indicadorAMover = siguiente;

                    positionToMove = InidicadorMovimiento[indicadorAMover].transform.position;


				}
                step = 5.5f * Time.deltaTime;
                // The wait counts down only while standing, so it is served after arriving,
                // including after a return from an attack.
                if (stanby == true){timeNextAction -= Time.deltaTime;}

                if (stanby == false){
                    movimiento = Vector3.MoveTowards(transform.position, positionToMove, step);
                    transform.position = movimiento;
                    

                    if (movimiento == positionToMove){
                        
                        stanby = true;
                        if (player.GetComponent<PlayerMotorcycleControl>().muerto == false){
                            // These are two separate draws: about 45% of arrivals start tacks,
                            // 0.55 × 0.45 ≈ 25% start a kunai throw, and the rest stay in state 0.
                            if (Random.value > 0.55){
                                estadoMotoNinja = 1;
                            }else if (Random.value < 0.45){
                                estadoMotoNinja = 2;
                            }
                        }
                    }
                }


			break;
			case 1:
                step = 6.5f * Time.deltaTime;
                // The tacks spot is 5 units right of the player and 0.6 above it, approached at
                // 6.5 units per second.
                movimiento = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x+5f, player.transform.position.y + 0.6f, player.transform.position.z), step);
                transform.position = movimiento;
                if (movimiento == new Vector3(player.transform.position.x+5f, player.transform.position.y + 0.6f, player.transform.position.z)){
                    animPlayer.SetTrigger("Tacks");
                    estadoMotoNinja = 0;
                    

                }
                if (player.GetComponent<PlayerMotorcycleControl>().muerto == true){
                    estadoMotoNinja = 0;
                }




			break;
			case 2:
				step = 6.5f * Time.deltaTime;
                // The kunai spot is 7 units right of the player and 1.7 below it.
                movimiento = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x+7f, player.transform.position.y - 1.7f, player.transform.position.z), step);
                transform.position = movimiento;
                if (movimiento == new Vector3(player.transform.position.x+7f, player.transform.position.y-1.7f, player.transform.position.z)){
                    animPlayer.SetTrigger("Kunai");
                    estadoMotoNinja = 0;
                }
                if (player.GetComponent<PlayerMotorcycleControl>().muerto == true){
                    estadoMotoNinja = 0;
                }
			break;
            case 3:

                if (ExplYea){
                    // ExplYea limits this to one explosion, spawned 1 unit right of the ninja and
                    // parented to it so it moves along.
                    Explocion = Instantiate(explocionPrefab, new Vector3(transform.position.x + 1, transform.position.y), explocionPrefab.transform.rotation);
                    Explocion.transform.parent = gameObject.transform;
                    ExplYea = false;
                }
                
                if (Explocion != null){
                    Explocion.GetComponent<SpriteRenderer>().sortingOrder = spriteRenderer.sortingOrder+1;
                }

                // The wreck drifts left at 5.5 × 3.5 = 19.25 units per second for 3 seconds before
                // removal.
                Vector3 ExpMovimiento = (Vector3.right * -5.5f + Vector3.up * 0) * 3.5f * Time.deltaTime;
                transform.position += ExpMovimiento;
                ContadorDestruccion += Time.deltaTime;

                if (ContadorDestruccion > 3.0f){
                    Destroy(gameObject);
                }

            break;


		}
        

        

        

        
        
        
	}

	/// <summary>
	/// Spawns a tack at Point, parented to the level controller so the ninja's later motion doesn't
	/// carry it.
	/// </summary>
	public void GenerarTacks(){
        GameObject tach = Instantiate(TacksPrefab, Point.transform.position, Quaternion.identity);
        tach.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
	} 

    /// <summary>
    /// Works like GenerarTacks, but with the kunai prefab.
    /// </summary>
    public void GenerarKunai(){
        GameObject kunai = Instantiate(KunaiPrefab, Point.transform.position, Quaternion.identity);
        kunai.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
    } 

    /// <summary>
    /// Steps by 2 per 0.15 units from the ninja's ground minus 0.4 toward the player's ground,
    /// starting at -1. Ninja ground 1 and player 1 gives 0.6 → 0.75 → 0.9 → 1.05, which is three
    /// steps, so 5. Ninja ground 2 and player 1.05 takes four steps down, so -9.
    /// </summary>
    private int GetSortingOrder(){
        render = -1;
        subground = ground-0.4f;
        subplayerGround = playerGround;

        if (playerGround > (ground-0.4f))
        {
            while (subplayerGround > subground){
                subground += 0.15f;
                render += 2;
            }
        }
        else{
            while (subplayerGround < subground){
                subground -= 0.15f;
                render -= 2;
            }
            
        }

        return render;
    }

    


    void OnTriggerEnter2D(Collider2D golpe) {
        if(golpe.CompareTag("WeaponEnemy")) {
            damageMoto = true;

            // The first level from 2 to 5 that either modifier equals sets the damage: 15 × 1.25,
            // 1.5, 1.75 or 2, otherwise 15. With punch 2 and kick 5 a hit costs 18.75. At 15 per
            // hit, life 250 needs 17 hits to fall below 10.
            if(punchModifier == 2 || kickModifier == 2) {
                life -= 18.75f;
            }
            else if(punchModifier == 3 || kickModifier == 3) {
                life -= 22.5f;
            }
            else if(punchModifier == 4 || kickModifier == 4) {
                life -= 26.25f;
            }
            else if(punchModifier == 5 || kickModifier == 5) {
                life -= 30;
            }
            else {
                life -= 15;
            }
        }
    }

    /// <summary>
    /// Zero life passes the death check on the next Update.
    /// </summary>
    public void KillMotoEnemy(){
        life = 0;
    }

    
}
