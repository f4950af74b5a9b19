/*
 * Applies the same depth sorting, measured against the player's PlayerMotorcycleControl ground and
 * this object's own y, with modificador added to shift the result.
 */
using UnityEngine;

public class SpriteRenderCorrectMoto : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private GameObject player;
    private float playerGround;
    private float ground;
    private float subplayerGround;
    private float subground;
    private int render;
    public int modificador;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        spriteRenderer = GetComponent<SpriteRenderer>();
        playerGround = player.GetComponent<PlayerMotorcycleControl>().ground;
        ground = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        playerGround = player.GetComponent<PlayerMotorcycleControl>().ground;
        ground = transform.position.y;
        spriteRenderer.sortingOrder = GetSortingOrder();
    }

    /// <summary>
    /// Counts 0.15-unit steps between the two heights, rounding up, then adds modificador. With the
    /// player at 0.4, the object at 0 and modificador 2, the result is 3 + 2 = 5; swapped, it is -3
    /// + 2 = -1.
    /// </summary>
    private int GetSortingOrder()
    {
        render = 0;
        subground = ground;
        subplayerGround = playerGround;

        if (playerGround > ground)
        {
            while (subplayerGround > subground)
            {
                subground += 0.15f;
                render++;
            }
        }

        else
        {
            while (subplayerGround < subground)
            {
                subground -= 0.15f;
                render--;
            }
        }

        render += modificador;
        return render;
    }
}
