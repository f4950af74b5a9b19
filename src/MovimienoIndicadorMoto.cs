/*
 * Slides the object back and forth between its start position and a point 8 units to its left, at
 * 1.5 + modificador units per second. With modificador 0.5, each leg takes 8 / 2 = 4 seconds.
 */
using UnityEngine;

public class MovimienoIndicadorMoto : MonoBehaviour
{
    private Vector3 posicionOriginal;
    private Vector3 posicionAMover;
    private Vector3 posicionMovimiento;
    public float modificador;
    private float step;


    // Start is called before the first frame update
    void Start()
    {
        posicionOriginal = gameObject.transform.position;
        posicionAMover = new Vector3(posicionOriginal.x - 8f, posicionOriginal.y, posicionOriginal.z);;
        posicionMovimiento = posicionAMover;
    }

    // Update is called once per frame
    void Update()
    {
        step = (1.5f+modificador) * Time.deltaTime;
        Vector3 nuevaPosicion = Vector3.MoveTowards(gameObject.transform.position,posicionMovimiento, step);
        transform.position = nuevaPosicion;
        // Exact equality works because MoveTowards returns the target itself once it is within one
        // step.
        if(nuevaPosicion == posicionMovimiento){
            if(posicionMovimiento == posicionAMover){
                posicionMovimiento = posicionOriginal;
            }
            else{
                posicionMovimiento = posicionAMover;
            }
        }
        
    }
}
