using UnityEngine;

/// <summary>
/// The item container a level drops between sections; a hit counts at the player's depth.
/// </summary>
public class ItemGenerator : MonoBehaviour
{
    private GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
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
