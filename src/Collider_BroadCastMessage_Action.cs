/*
 * A pressable button: it grows while held, then shrinks back and broadcasts a message with an int
 * value on release.
 */
using UnityEngine;

public class Collider_BroadCastMessage_Action : MonoBehaviour {

	public GameObject messageListener;
	public string messageToSend;
	public int valueToSend;

	void OnMouseDown() {

		transform.localScale +=  new Vector3( 0.17f, 0.17f, 0);

	}

	void OnMouseUp() {

		transform.localScale -=  new Vector3( 0.17f, 0.17f, 0);
		// DontRequireReceiver means no error is raised when no object handles the message.
		messageListener.BroadcastMessage(messageToSend,valueToSend,SendMessageOptions.DontRequireReceiver);

	}
}
