using UnityEngine;

/// <summary>
/// Needs a collider on this object for OnMouseDown to fire; sends valueToSend as an int.
/// </summary>
public class Collider_BroadCastMessage : MonoBehaviour {	// can be put on anything with a collider, it sends a message to the target when said object is clicked
	
	public GameObject messageListener;					// to the entity that will receive our broadcasted message
	public string messageToSend;						// keyname of the message, as defined in the recieving entity 
	public int valueToSend;								// value the recieving function is looking for, as defined in the recieving entity

	/// <summary>
	/// Fires on press, and every new press sends the message again.
	/// </summary>
	void OnMouseDown ()
	{
		// Reaches messageListener and all its children; with DontRequireReceiver a missing method
		// is ignored silently.
		messageListener.BroadcastMessage (messageToSend, valueToSend, SendMessageOptions.DontRequireReceiver);

	}
}

/// <summary>
/// Same as the int variant, but sends a bool.
/// </summary>
public class Collider_BroadCastMessage_Bool : MonoBehaviour {	// can be put on anything with a collider, it sends a message to the target when said object is clicked
	
	public GameObject messageListener;					// to the entity that will receive our broadcasted message
	public string messageToSend;						// keyname of the message, as defined in the recieving entity 
	public bool valueToSend;								// value the recieving function is looking for, as defined in the recieving entity
	
	void OnMouseDown ()
	{
		messageListener.BroadcastMessage (messageToSend, valueToSend, SendMessageOptions.DontRequireReceiver);
		
	}
}

/// <summary>
/// Same as the int variant, but sends a string.
/// </summary>
public class Collider_BroadCastMessage_String : MonoBehaviour {	// can be put on anything with a collider, it sends a message to the target when said object is clicked
	
	public GameObject messageListener;					// to the entity that will receive our broadcasted message
	public string messageToSend;						// keyname of the message, as defined in the recieving entity 
	public string valueToSend;								// value the recieving function is looking for, as defined in the recieving entity
	
	void OnMouseDown ()
	{
		messageListener.BroadcastMessage (messageToSend, valueToSend, SendMessageOptions.DontRequireReceiver);
		
	}
}	

/// <summary>
/// No-argument variant, for receiver methods that take no parameters.
/// </summary>
public class Collider_BroadCastMessage_Simple : MonoBehaviour {	// can be put on anything with a collider, it sends a message to the target when said object is clicked
	
	public GameObject messageListener;					// to the entity that will receive our broadcasted message
	public string messageToSend;						// keyname of the message, as defined in the recieving entity 
	
	void OnMouseDown ()
	{
		messageListener.BroadcastMessage (messageToSend, SendMessageOptions.DontRequireReceiver);
		
	}


}
