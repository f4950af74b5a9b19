/*
 * Slides this object left at 3 × BaseSpeed units per second and recycles three pieces. When the
 * middle piece passes the camera's x, the first piece jumps DistancetoNext past the third and the
 * array rotates.
 */
using UnityEngine;

public class EternalMovement : MonoBehaviour {
	public GameObject[] Objetos;
	public GameObject ObjetoBase;
	public float BaseSpeed;
	public float DistancetoNext;

	public GameObject mainCamera;
	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
		if (Objetos [1].transform.position.x < mainCamera.transform.position.x) {
			// The two-argument Vector3 sets z to 0.
			Objetos [0].transform.position = new Vector3 (Objetos [2].transform.position.x + DistancetoNext, Objetos [0].transform.position.y);
			GameObject ga = Objetos [0];
			Objetos [0] = Objetos [1];
			Objetos [1] = Objetos [2];
			Objetos [2] = ga;
		}

		Vector3 Mt = ((Vector3.right *-3) + (Vector3.up*0))* BaseSpeed * Time.deltaTime;
		transform.position += Mt;
		
	}
}
