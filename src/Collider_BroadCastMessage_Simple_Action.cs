/*
 * Press-and-release button that grows while held and broadcasts messageToSend without a value on
 * release.
 */
using UnityEngine;

public class Collider_BroadCastMessage_Simple_Action : MonoBehaviour {

	public GameObject messageListener;
	public string messageToSend;

	/// <summary>
	/// Subtracted from the 0.17 scale step, so 0.07 gives a 0.1 change.
	/// </summary>
	public float modifier;

	void OnMouseUp() {

		messageListener.BroadcastMessage (messageToSend, SendMessageOptions.DontRequireReceiver);

		transform.localScale -= new Vector3 (0.17f -modifier, 0.17f-modifier, 0);

	}

	void OnMouseDown () {

		transform.localScale += new Vector3 (0.17f-modifier, 0.17f-modifier, 0);

	}
}
