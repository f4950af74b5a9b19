/*
 * Shows the same health bar and lives count as the on-foot player, but reads
 * PlayerMotorcycleControl, whose maximum may be scaled by a health modifier, and caps the bar at
 * its cached height.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthMoto : MonoBehaviour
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
        TotalControl.GetComponent<GameController>().SetLvlContr();
        player = GameObject.FindGameObjectWithTag("Player");
        Originalhealth = player.GetComponent<PlayerMotorcycleControl>().Originalhealth;
        healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
        health = player.GetComponent<PlayerMotorcycleControl>().life * Originalhealth / 100.0f;
        healthScale = healthBar.transform.localScale;

    }

    void Update()
    {
        // Re-read each frame so a maximum scaled by the motorcycle's SetTotalLife is picked up
        // whenever it is applied.
        Originalhealth = player.GetComponent<PlayerMotorcycleControl>().Originalhealth;
        health = player.GetComponent<PlayerMotorcycleControl>().life * 100.0f / Originalhealth;
        health = health - 100.0f;
        // Hits can push life below zero. Without this cap, life -10 of 250 gives -104 and a bar
        // 1.04 × its cached height.
        if (health < -100)
        {
            health = -100;
        }
        UpdateHealthBar();
        LifesMetter.text = "" + TotalControl.GetComponent<GameController>().GetLife();
    }

    public void UpdateHealthBar()
    {
        healthBar.transform.localScale = new Vector3(1f, healthScale.y * Mathf.Abs(health) * 0.01f, 1.0f);
    }

}
