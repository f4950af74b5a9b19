using UnityEngine;

/// <summary>
/// A coin an enemy drops, or the item left by a broken item container, taken when the player
/// touches it.
/// </summary>
public class ItemPickup : MonoBehaviour
{
    /// <summary>
    /// A coin's value; 0 for a life item.
    /// </summary>
    public int dineroExtra;

    /// <summary>
    /// The life a life item restores; 0 restores a quarter of the player's life.
    /// </summary>
    public float vidaExtra;

    void OnTriggerEnter2D(Collider2D otro)
    {
        if (!otro.CompareTag("Player"))
        {
            return;
        }
        PlayerControl player = otro.GetComponent<PlayerControl>();
        if (dineroExtra > 0)
        {
            player.SumarDinero(dineroExtra);
            GameObject.FindGameObjectWithTag("LevelController").SendMessage("controllCoins");
        }
        else if (vidaExtra > 0)
        {
            player.SumarVida(vidaExtra);
        }
        else
        {
            player.RegenLife();
        }
        Destroy(gameObject);
    }
}
