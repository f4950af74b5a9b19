/*
 * Moves a projectile sideways for one second and then removes it. On touching an enemy or the boss
 * truck whose ground is close to the ground copied from the player at spawn, it leaves an
 * explosion under the level controller and removes itself.
 */
using UnityEngine;

public class MotoBulletControl : MonoBehaviour
{
    public float ground;
    public GameObject explosion;
    private GameObject player;
    public float runSpeed = 5f;
    private float contadorDes = 0f;
    /// <summary>
    /// This multiplier sets direction and speed. With the default runSpeed of 5 the bullet travels
    /// 3 × 5 = 15 units per second, so about 15 units before its one-second lifetime ends.
    /// </summary>
    private int Veldireccion = 1*3;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        ground = player.GetComponent<PlayerMotorcycleControl>().ground;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
    void Update()
    {
        Vector3 movimiento = (Vector3.right * Veldireccion + Vector3.up * 0) * runSpeed * Time.deltaTime;
        transform.position += movimiento;
        contadorDes += Time.deltaTime;
        if (contadorDes> 1.0f){
            Destroy(gameObject);
        }

    }
    void OnTriggerEnter2D(Collider2D golpe){
        if (golpe.CompareTag("Enemy")){
            // A hit counts only when the enemy's ground lies between the bullet's ground minus
            // 0.25 and plus 0.65. For bullet ground 2, an enemy at 2.5 passes (2.75 > 2 and 1.85 <
            // 2), while one at 1.7 fails.
            if(golpe.GetComponent<Ninja_Motorcycle_IA>().ground+0.25f > ground && golpe.GetComponent<Ninja_Motorcycle_IA>().ground-0.65f < ground){
                GameObject impacto = Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
                impacto.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
            	Destroy(gameObject);
            }
        }
        if (golpe.CompareTag("BossTruck")){
            Debug.Log("Golpe");
            // The truck uses a wider band of ±1 around the bullet's ground.
            if(golpe.GetComponent<TruckControl>().ground+1f > ground && golpe.GetComponent<TruckControl>().ground-1f < ground){
            
                GameObject impacto = Instantiate(explosion, gameObject.transform.position, Quaternion.identity);
                impacto.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
                Destroy(gameObject);
            }
        }
        
            
    }

}
