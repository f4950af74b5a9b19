using UnityEngine;

/// <summary>
/// A boss's life bar: health is the boss's life in percent, shown every frame as the bar's width.
/// </summary>
public class BossEnergy : MonoBehaviour
{
    public float health = 100f;

    private Vector3 escala;

    void Start()
    {
        escala = transform.localScale;
    }

    void Update()
    {
        transform.localScale = new Vector3(escala.x * Mathf.Clamp(health, 0f, 100f) * 0.01f, escala.y, escala.z);
    }
}
