/*
 * Logs touch and mouse interaction with this object to the console, printing each event name and,
 * for most events, the pointer's screen position in pixels; nothing is stored or forwarded.
 */
using UnityEngine;

public class ColliderJoystick : MonoBehaviour
{
    private bool touching;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(touching)
        {

        }
    }

    void OnTouchEnter(int p_fingerID)
    {
        Debug.Log("Enter");
        // The argument is passed to Input.GetTouch as the touch index.
        Vector2 inputpos = Input.GetTouch(p_fingerID).position;
        Debug.Log("X = " + inputpos.x + " Y = " + inputpos.y);
    }

    void OnTouchExit(int p_fingerID)
    {
        
        Debug.Log("Exit");
    }

    void OnTouchDown(int p_fingerID)
    {
        Debug.Log("Down");
        Vector2 inputpos = Input.GetTouch(p_fingerID).position;
        Debug.Log("X = " + inputpos.x + " Y = " + inputpos.y);
    }

    void OnTouchUp(int p_fingerID)
    {
        Debug.Log("Up");
    }

    void OnMouseDown()
    {
        Debug.Log("Down");
        Vector2 inputpos = Input.mousePosition;
        Debug.Log("X = " + inputpos.x + " Y = " + inputpos.y);
    }

    /// <summary>
    /// Unity sends this every frame while the mouse is over the object's collider, so it logs on
    /// each frame.
    /// </summary>
    void OnMouseOver()
    {
        Vector2 inputpos = Input.mousePosition;
        Debug.Log("X = " + inputpos.x + " Y = " + inputpos.y);
    }

    void OnMouseUp()
    {
        Debug.Log("Up");
        Vector2 inputpos = Input.mousePosition;
        Debug.Log("X = " + inputpos.x + " Y = " + inputpos.y);
    }

}
