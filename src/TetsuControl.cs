using UnityEngine;

/// <summary>
/// An object tagged "BossTetsu"; a punch on it counts only at the player's depth.
/// </summary>
public class TetsuControl : MonoBehaviour
{
    private GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// The same ±0.25 band around the player's ground as the other bosses' GolpeValido.
    /// </summary>
    public bool GolpeValido()
    {
        float ground = player.GetComponent<PlayerControl>().ground;
        return ground + 0.25f > transform.position.y && ground - 0.25f < transform.position.y;
    }
}
