using UnityEngine;

public class SuperSlowMo : MonoBehaviour
{
    public float BaseSpeed;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves left at BaseSpeed units per second, independent of frame rate.
        Vector3 velocity = (Vector3.right* -1 + Vector3.up*0.0f)*BaseSpeed * Time.deltaTime;
        transform.position += velocity;

    }
}
