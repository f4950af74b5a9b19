using UnityEngine;

/// <summary>
/// Holds the level's on-screen controls for the player, and turns them on once an intro level's
/// taunt is over.
/// </summary>
public class CharlieIA : MonoBehaviour
{
    public GameObject Joystick;
    public GameObject Buttons;

    public void ActiveThings()
    {
        Buttons.SetActive(true);
        Joystick.GetComponent<GUITexture>().enabled = true;
    }
}
