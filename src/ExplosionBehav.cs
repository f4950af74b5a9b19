using UnityEngine;

public class ExplosionBehav : MonoBehaviour {

	public float ground;
	public GameObject SoundFX;

	void Start () {
		// Spawned unparented, so the sound outlives this explosion object.
		Instantiate (SoundFX, transform.position, Quaternion.identity);


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void Destroy(){
		Destroy (gameObject);
	}
}
