using UnityEngine;

public class GUI_Acomodo_Camara : MonoBehaviour {

	public bool isright;

	private Camera GameCamera;
	private float MovementLimitHorizontal;
	/// <summary>
	/// Placement runs on the first Update only; it is then cleared so the object is positioned just
	/// once.
	/// </summary>
	private bool colocacion = true;

	void Start(){



		if (!GameCamera) {
			GameCamera = GameObject.FindGameObjectWithTag("GUICamera").GetComponent<Camera>();
		}
		// Screen width is read once here, so later resizes do not change the target edge.
		MovementLimitHorizontal = GameCamera.pixelWidth;

	}

	void Update () {

		if (isright && colocacion) {
			Vector3 screenPosRight = GameCamera.WorldToScreenPoint (transform.position);
			// The object steps right 0.1 world units at a time until its screen x reaches the
			// right edge.
			while(screenPosRight.x < MovementLimitHorizontal){
				transform.position += new Vector3(0.1f, 0, 0);
				screenPosRight = GameCamera.WorldToScreenPoint (transform.position);
			}
			colocacion = false;
		} else if (!isright && colocacion) {
			Vector3 screenPosLeft = GameCamera.WorldToScreenPoint (transform.position);
			// Mirrors the right-hand case, stepping left until screen x drops to zero or below.
			while(screenPosLeft.x > 0){
				transform.position += new Vector3(-0.1f, 0, 0);
				screenPosLeft = GameCamera.WorldToScreenPoint (transform.position);
			}
			colocacion = false;
		}
		

	}

}
