/*
 * Sets an enemy's sorting order each frame from how far its ControladorEnemigo ground lies from
 * the player's ground, counted in 0.15-unit steps, so enemies lower on screen than the player draw
 * in front.
 */
using UnityEngine;

public class SpriteRenderCorrect : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private GameObject player;
    private float playerGround;
    private float ground;
    private float subplayerGround;
    private float subground;
    private int render;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        spriteRenderer = GetComponent<SpriteRenderer>();
        playerGround = player.GetComponent<PlayerControl>().ground;
        ground = GetComponent<ControladorEnemigo>().ground;
    }

    // Update is called once per frame
    void Update()
    {
        playerGround = player.GetComponent<PlayerControl>().ground;
        ground = GetComponent<ControladorEnemigo>().ground;
        spriteRenderer.sortingOrder = GetSortingOrder();
    }

    /// <summary>
    /// Counts 0.15-unit steps, rounding up. With the player's ground at 0.4 and the enemy's at 0,
    /// the loop runs three times (0.15, 0.3, 0.45) and returns 3. Swapped it returns -3, and equal
    /// grounds return 0.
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

        return render;
    }
}
