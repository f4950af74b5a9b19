using UnityEngine;

/// <summary>
/// The on-screen buttons: the right-hand group that pause hides, and the super button.
/// </summary>
public class HUD_ControlesMovil : MonoBehaviour
{
    public GameObject botonRight;
    public GameObject boton_S;
}
