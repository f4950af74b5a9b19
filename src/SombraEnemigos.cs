/*
 * Mirrors Original's current sprite onto this object every frame, hides it while Original's
 * ControladorEnemigo reports jump, and keeps it one sorting order below Original.
 */
using UnityEngine;

public class SombraEnemigos : MonoBehaviour
{
    public GameObject Original;
    public string Codigo;
    private SpriteRenderer duplicateRenderer;
    bool checkJump;
    // Use this for initialization
    void Start()
    {
        duplicateRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        duplicateRenderer.sprite = Original.GetComponent<SpriteRenderer>().sprite;
        if(Original.GetComponent<ControladorEnemigo>().jump)
        {
            duplicateRenderer.enabled = false;
        }

        else
        {
            duplicateRenderer.enabled = true;
        }

        // One below Original's order, so within the same sorting layer the copy draws behind it.
        duplicateRenderer.sortingOrder = Original.GetComponent<SpriteRenderer>().sortingOrder - 1;
    }
}
