/*
 * Copies Original's current sprite onto this object's renderer each frame so it follows the
 * animation, and hides it while Original's PlayerControl reports a jump.
 */
using UnityEngine;

public class PruebaSombra : MonoBehaviour {

    public GameObject Original;

    private SpriteRenderer duplicateRenderer;
    private bool checkJump;

	// Use this for initialization
	void Start () {
        duplicateRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        duplicateRenderer.sprite = Original.GetComponent<SpriteRenderer>().sprite;

        if (Original.GetComponent<PlayerControl>().jump == true)
        {
            duplicateRenderer.enabled = false;
        }
        else
        {
            duplicateRenderer.enabled = true;
        }
	}
}
