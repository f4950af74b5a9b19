using UnityEngine;

/// <summary>
/// The on-screen stick of a street level: takes the knob position DragJoystick broadcasts, and
/// makes the player run while it is pushed fully to a side.
/// </summary>
public class Joystick : MonoBehaviour
{
    public Vector2 movimiento;

    private GameObject player;
    private bool corriendo;

    public void FindPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void PositionXY_Touch(Vector2 posicion)
    {
        movimiento = posicion;
        if (player == null)
        {
            return;
        }
        if (Mathf.Abs(movimiento.x) >= 1f)
        {
            player.GetComponent<PlayerControl>().ActivateRun();
            corriendo = true;
        }
        else if (corriendo)
        {
            player.GetComponent<PlayerControl>().DeactivateRun();
            corriendo = false;
        }
    }
}
