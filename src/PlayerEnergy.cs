/*
 * Drives a sprite bar from the player's PlayerControl energy, recomputing the value every frame
 * and scaling only the bar's height.
 */
using UnityEngine;

public class PlayerEnergy : MonoBehaviour {

    public float Originalenergy;
    public GameObject player;


    private SpriteRenderer energyBar;
    private Vector3 energyScale;
    private PlayerControl playerControl;
    private Animator anim;
    private float energy;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Originalenergy = player.GetComponent<PlayerControl>().Originalenergy;
        energyBar = GameObject.Find("EnergyBar").GetComponent<SpriteRenderer>();
        energy = player.GetComponent<PlayerControl>().energy * Originalenergy / 100.0f;
        // Cached once so each frame scales from the bar's starting height instead of compounding
        // on the previous frame's scale.
        energyScale = energyBar.transform.localScale;
    }

   



    void Update()
    {
        // Percent of maximum minus 100. Energy 50 of 200 is 25%, stored as -75, so the bar is
        // drawn at 0.75 × its cached height; at full energy it shrinks to zero.
        energy = player.GetComponent<PlayerControl>().energy * 100.0f / Originalenergy;
        energy = energy - 100.0f;
        UpdateHealthBar();
    }

    public void UpdateHealthBar()
    {
        energyBar.transform.localScale = new Vector3(1f, energyScale.y * Mathf.Abs(energy) * 0.01f, 1.0f);
    }


}
