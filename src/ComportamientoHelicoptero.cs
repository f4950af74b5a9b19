/*
 * Flies a helicopter on one pass between two marker objects taken from the level controller: from
 * the second marker to the first, where it flips and grows, then back. On the way back it spawns
 * one random firing rail parented to the level controller, and on its return it destroys the rail
 * and itself.
 */
using UnityEngine;

public class ComportamientoHelicoptero : MonoBehaviour
{
    public GameObject[] ShootRails;

    private GameObject levelControl;
    private GameObject [] copterIndicator;
    private float step;
    private Vector3 movimiento;
    private bool shoot;
    private float timer;
    private GameObject Rail;

    // Start is called before the first frame update
    void Start()
    {
        copterIndicator = new GameObject[2];
        levelControl = GameObject.FindGameObjectWithTag("LevelController");
        copterIndicator = levelControl.GetComponent<ControlNivelMoto>().CopterIndicator;
        this.gameObject.transform.position = copterIndicator[1].transform.position;
        this.gameObject.transform.localScale = new Vector3(1.1f, 1.1f,0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!shoot)
        {
            step = 10.5f * Time.deltaTime;
            movimiento = Vector3.MoveTowards(this.gameObject.transform.position, copterIndicator[0].transform.position, step);
            transform.position = movimiento;

            if(movimiento == copterIndicator[0].transform.position)
            {
                shoot = true;
                // Negative x scale mirrors the sprite for the return trip.
                this.gameObject.transform.localScale = new Vector3(-2.5f, 2.5f, 0);
            }
        }
        else
        {
            step = 8.5f * Time.deltaTime;
            movimiento = Vector3.MoveTowards(this.gameObject.transform.position, copterIndicator[1].transform.position, step);
            transform.position = movimiento;

            if(movimiento == copterIndicator[1].transform.position)
            {
                Destroy(Rail);
                Destroy(this.gameObject);
            }

            
            timer += Time.deltaTime;
            if(timer > 1.2f)
            {
                // With int arguments Random.Range(0, 3) gives 0, 1 or 2, so ShootRails needs at
                // least three entries.
                Rail = Instantiate(ShootRails[Random.Range(0, 3)]);
                Rail.transform.parent = levelControl.transform;
                // Setting the timer to -100 means another rail would need 101.2 more seconds.
                timer = -100f;
            }
        }
    }
}
