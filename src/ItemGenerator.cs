using UnityEngine;

/// <summary>
/// The item container a level drops between sections; a punch or kick at the player's depth
/// breaks it and leaves its item where it stood.
/// </summary>
public class ItemGenerator : MonoBehaviour
{
    public GameObject Item;

    private GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D golpe)
    {
        if ((golpe.CompareTag("Punch") || golpe.CompareTag("Kick")) && GolpeValido())
        {
            Instantiate(Item, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The same ±0.55 band around the player's ground as ControladorEnemigo.GolpeValido.
    /// </summary>
    public bool GolpeValido()
    {
        float ground = player.GetComponent<PlayerControl>().ground;
        return ground + 0.55f > transform.position.y && ground - 0.55f < transform.position.y;
    }
}
