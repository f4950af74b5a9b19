/*
 * Moves the object by two input axes at a set speed, mirrors it to face the horizontal direction,
 * drives a Walk animator flag and clamps its position into a rectangle.
 */
using UnityEngine;

/// <summary>
/// Controls the movement of the player.
/// </summary>
public class PlayerMovement : MonoBehaviour
{

    public float speed = 1f;
    public string horizontalAxis = "Horizontal";
    public string verticalAxis = "Vertical";
    public float maxY = 10f;
    public float maxX = 10f;
    public float minY;
    public float minX;

    private Animator animator;
    private Vector3 originalScale;


    // Use this for initialization
    void Start()
    {
       

        originalScale = transform.localScale;
        animator = GetComponentInChildren<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each axis ranges over -1..1, so full diagonal input moves about 1.41 × speed per second.
        Vector3 movement = (Vector3.right * Input.GetAxis(horizontalAxis) + Vector3.up * Input.GetAxis(verticalAxis)) * speed * Time.deltaTime;

        transform.position += movement;

        {
            // Cleared first and set only when the frame moved, so it stays false on frames with no
            // input.
            animator.SetBool("Walk", false);
            if (movement != Vector3.zero)
            {
                animator.SetBool("Walk", true);
            }
        }

        // Dot with right is just movement.x; zero leaves the current facing unchanged.
        var xDotProduct = Vector3.Dot(Vector3.right, movement);
        if (xDotProduct > 0)
        {
            transform.localScale = originalScale;
        }
        else if (xDotProduct < 0)
        {
            var newScale = originalScale;
            newScale.x = -originalScale.x;
            transform.localScale = newScale;
        }

        var currentPosition = transform.position;

        // Clamped after the move, so no frame ends outside minX..maxX and minY..maxY; minX and
        // minY default to 0.
        currentPosition.y = Mathf.Clamp(currentPosition.y, minY, maxY);
        currentPosition.x = Mathf.Clamp(currentPosition.x, minX, maxX);


        transform.position = currentPosition;
    }
}
