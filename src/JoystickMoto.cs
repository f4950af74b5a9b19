using UnityEngine;

/// <summary>
/// The on-screen stick of the motorcycle level: takes the knob position DragJoystick broadcasts.
/// </summary>
public class JoystickMoto : MonoBehaviour
{
    public Vector2 movimiento;

    private GameObject player;

    public void FindPlayer()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void PositionXY_Touch(Vector2 posicion)
    {
        movimiento = posicion;
    }
}
