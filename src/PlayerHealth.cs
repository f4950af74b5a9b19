/*
 * Mirrors PlayerControl life into a health-bar sprite's height each frame and shows
 * GameController's life count in a UI Text, after asking GameController to SetLvlContr in Start.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerHealth : MonoBehaviour
{
    public float Originalhealth;
    public GameObject player;
    public Text LifesMetter;

    private SpriteRenderer healthBar;
    private float lastHitTime;
    private Vector3 healthScale;
    private PlayerControl playerControl;
    private Animator anim;
    private float health;
    private GameObject TotalControl;

    void Start()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        // Called before any player lookup, so GameController gets it as the first step of this
        // Start.
        TotalControl.GetComponent<GameController>().SetLvlContr();
        player = GameObject.FindGameObjectWithTag("Player");
        Originalhealth = player.GetComponent<PlayerControl>().Originallife;
        healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
        health = player.GetComponent<PlayerControl>().life * Originalhealth / 100.0f;
        healthScale = healthBar.transform.localScale;
        
    }

    void Update()
    {
        // Re-read every frame so a change to the player's maximum life alters the percentage
        // immediately.
        Originalhealth = player.GetComponent<PlayerControl>().Originallife;
        health = player.GetComponent<PlayerControl>().life * 100.0f / Originalhealth;
        // Same offset as the energy bar: full life gives 0 and an empty bar, while life at 25%
        // gives -75 and 0.75 of the cached height.
        health = health - 100.0f;
        UpdateHealthBar();
        // Concatenation with the empty string turns GetLife's result into text.
        LifesMetter.text = "" + TotalControl.GetComponent<GameController>().GetLife();
    }

    public void UpdateHealthBar()
    {
        healthBar.transform.localScale = new Vector3(1f, healthScale.y * Mathf.Abs(health) * 0.01f, 1.0f);
    }

}
