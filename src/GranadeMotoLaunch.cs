/*
 * Flies a projectile toward the Player-tagged object's x position at spawn time, 0.3 above that
 * object's ground. Start fixes the target and turns the sprite toward the player; Update moves it
 * by stepValue units per second and, on reaching the target, spawns the explosion under the
 * LevelController object and destroys itself.
 */
using UnityEngine;

public class GranadeMotoLaunch : MonoBehaviour {

	public float ground;
	public float limiteSuperiorSalto=0.3f;
	public float stepValue;
	public float maxSpeed=4f;
	public float decreaseJump=0.95f;
	public GameObject explosion;

	private bool jumpEnd;
	private float j, h;

	private GameObject player;
	private Vector3 Objetivo;
	private GameObject expl;
	private Vector3 movementVector;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		ground = player.GetComponent<PlayerMotorcycleControl> ().ground;
		Objetivo = new Vector3 (player.transform.position.x, player.GetComponent<PlayerMotorcycleControl> ().ground+0.3f, 0);

		//rotate to look direction
		Quaternion rot = Quaternion.LookRotation(player.transform.position - transform.position, 
		                                         transform.TransformDirection(Vector3.up));
		transform.rotation = new Quaternion (0, 0, rot.z, rot.w);

		movementVector = (player.transform.position - transform.position).normalized;
	}
	
	// Update is called once per frame
	void Update () {
	
				float step = stepValue * Time.deltaTime; // calculate distance to move
				transform.position = Vector3.MoveTowards (transform.position, Objetivo, step);

		
		// MoveTowards returns the target exactly once the step covers the remaining distance, so
		// this equality does become true.
		if (transform.position == Objetivo) {
			expl=Instantiate(explosion,new Vector3(gameObject.transform.position.x,gameObject.transform.position.y-0.5f,0),Quaternion.identity);
			expl.GetComponent<ExplosionBehav>().ground=ground;
			expl.transform.parent=GameObject.FindGameObjectWithTag("LevelController").transform;
			Destroy(gameObject);
		}
			
	}
}
