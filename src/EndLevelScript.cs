using UnityEngine;

/// <summary>
/// Enabled by the level at its end: reports the final score once, then after a short wait moves
/// on, to the next level in a story or to the main menu after survival.
/// </summary>
public class EndLevelScript : MonoBehaviour
{
    public float espera = 3f;

    private bool reportado;
    private float contador;

    void Update()
    {
        ControlNivel nivel = GetComponent<ControlNivel>();
        if (!reportado)
        {
            nivel.GetFinalScore();
            reportado = true;
        }
        contador += Time.deltaTime;
        if (contador >= espera)
        {
            enabled = false;
            if (nivel.survival)
            {
                nivel.RegresarMenuPrincipal();
            }
            else
            {
                nivel.nextLevel();
            }
        }
    }
}
