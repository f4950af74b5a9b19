/*
 * Moves the object from axis input, sideways on X and in depth on Z, and keeps its world position
 * inside the min/max box. It also sets the "left" and "right" animator flags from vertical input.
 */
using UnityEngine;
using UnityEngine.UI;

public class Motorcycle : MonoBehaviour
{
    


    private Animator animator;

    

    

    public float speed = 1.0f;
    public float maxZ = 10.0f;
    public float minZ = 0f;
    public float maxX = 10.0f;
    public float minX = 0f;



    void Start()
    {
        animator = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        transform.Translate(speed * Input.GetAxis("Horizontal")*Time.deltaTime,0, speed * Input.GetAxis("Vertical")*Time.deltaTime);

            // Both flags are cleared every frame before being set, so with no vertical input
            // neither flag stays on.
            animator.SetBool("left", false);
            if (Input.GetAxis("Vertical")>0) {
                animator.SetBool("left", true);
            }

            animator.SetBool("right", false);
            if (Input.GetAxis("Vertical")<0) {
                animator.SetBool("right", true);
            }

            Vector3 pos = transform.position;
            pos.z = Mathf.Clamp(pos.z, minZ, maxZ);
            pos.x = Mathf.Clamp(pos.x, minX, maxX);
            transform.position = pos;

    }
}
