using UnityEngine;

public class PlayerSuper : MonoBehaviour {

    public float Originalhealth;
    public AudioClip[] ouchClips;
    public float repeatDamagePeriod = 2f;
    public float hurtForce = 10f;
    public float damageAmount = 10f;
    public GameObject player;


    private SpriteRenderer healthBar;
    private float lastHitTime;
    private Vector3 healthScale;
    private PlayerControl playerControl;
    private Animator anim;
    private float health;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Originalhealth = player.GetComponent<PlayerControl>().Originallife;
        healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
        health = player.GetComponent<PlayerControl>().life * Originalhealth / 100.0f;
        healthScale = healthBar.transform.localScale;
    }

  

    void Update()
    {
        Originalhealth = player.GetComponent<PlayerControl>().Originallife;
        // This is a plain percent with no -100 shift, and this bar grows in width.
        health = player.GetComponent<PlayerControl>().life * 100.0f / Originalhealth;
        UpdateHealthBar();
    }

    public void UpdateHealthBar()
    {

        // Lerp clamps t, so 100% or more is blue and 0% or less is red. Example: life 50 of 200 is
        // 25%, giving a colour 75% toward red and a width of 0.25 × the cached width.
        healthBar.material.color = Color.Lerp(Color.blue, Color.red, 1 - health * 0.01f);
        healthBar.transform.localScale = new Vector3(healthScale.x * health*0.01f, 1f, 1f);
    }


}
