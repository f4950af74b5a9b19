using UnityEngine;

public class ColisionCuerpo : MonoBehaviour {

	public GameObject listenerPlayer;                   // to the entity that will receive our broadcasted message
	public string messageToSend;    
	
	void OnTriggerEnter2D(Collider2D golpe)
	{
		// Reacts only to Punch and Kick tags; enemy-tagged hits are handled by
		// ColisionCuerpoEnemigo.
		if (golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick")) {
			// DontRequireReceiver: no error if nothing under listenerPlayer handles messageToSend.
			listenerPlayer.BroadcastMessage (messageToSend, SendMessageOptions.DontRequireReceiver);
		}

			
	}
}

public class ColisionCuerpoEnemigo : MonoBehaviour {

	public GameObject listenerPlayer;                   // to the entity that will receive our broadcasted message
	public string messageToSend;   

	void OnTriggerEnter2D(Collider2D golpe)
	{
		// Mirrors ColisionCuerpo, reacting only to enemy-tagged hits.
		if (golpe.CompareTag ("EnemyPunch") || golpe.CompareTag ("EnemyKick")) {
			listenerPlayer.BroadcastMessage (messageToSend, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}
}
