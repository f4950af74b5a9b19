/*
 * Steers a motorcycle player within the camera's side edges and set vertical limits, from keys or
 * an on-screen joystick, fires the active gun, and takes damage from tagged triggers. Hits raise a
 * flag that Update turns into a brief material flash. When life reaches zero it costs one
 * GameController life, drifts left behind an explosion for about four seconds, then respawns at
 * the level indicator with full health or opens the final death menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PlayerMotorcycleControl : MonoBehaviour
{

    public float speed;
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;
    public GameObject[] Guns;
    public float ground;
    public Material Original;
    public Material Damage;
    public GameObject explocionPrefab;
    public bool muerto;
    public float life;
    /// <summary>
    /// Base maximum; Start may scale it by GameController's health modifier before copying it into
    /// life.
    /// </summary>
    public float Originalhealth = 250f;
    public bool jungle;
    public GameObject DisparoFX;


    private GameObject Explocion;
    private bool damageMoto;
    private float damageCount;
    private Camera camera;
    private Animator anim;
    private bool screenJoystick;
    private float h;
    private float j;
    private GameObject Joystick;
    private GameObject ActiveGun;
    private SpriteRenderer spriteMoto;
    private float countReset;
    private bool ExplYea;
    private GameObject TotalControl;
    private int healthModifier;

    void Start()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        healthModifier = TotalControl.GetComponent<GameController>().ReturnhealthModifier();
        if (healthModifier > 1)
        {
            // Must run before life is set below so the player starts with the scaled maximum.
            SetTotalLife();
        }
        life = Originalhealth;
        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        anim = GetComponent<Animator>();
        // The first active of Guns[0] and Guns[1] is used; otherwise Guns[2] is taken without
        // checking it, so the array needs three entries unless one of the first two is active.
        if (Guns[0].activeSelf)
        {
            ActiveGun = Guns[0];
        }
        else if (Guns[1].activeSelf)
        {
            ActiveGun = Guns[1];
        }
        else
        {
            ActiveGun = Guns[2];
        }
        spriteMoto = gameObject.GetComponent<SpriteRenderer>();

    }

    /// <summary>
    /// Adds 0.25 of the maximum per level above 1, e.g. 250 at modifier 3 becomes 375. Values other
    /// than 2 to 5 leave it unchanged, and each call multiplies again.
    /// </summary>
    void SetTotalLife()
    {
        if (healthModifier == 2)
        {
            Originalhealth *= 1.25f;
        }
        else if (healthModifier == 3)
        {
            Originalhealth *= 1.5f;
        }
        else if (healthModifier == 4)
        {
            Originalhealth *= 1.75f;
        }
        else if (healthModifier == 5)
        {
            Originalhealth *= 2f;
        }
    }
   

    /// <summary>
    /// Joystick must be set before the first FixedUpdate, which reads its JoystickMoto without a
    /// null check.
    /// </summary>
    public void GetJoystick(GameObject JoysSup)
    {
        Joystick = JoysSup;
    }
    void FixedUpdate()
    {
        
            // Nonzero vertical input is snapped to ±1 and the Up/Down flags set; zero leaves j at
            // 0 and the flags unchanged.
            j = Joystick.GetComponent<JoystickMoto>().movimiento.y;
            if (j > 0)
            {


                j = 1;
                anim.SetBool("Down", false);
                anim.SetBool("Up", true);

            }
            else if (j < 0)
            {


                j = -1;
                anim.SetBool("Up", false);
                anim.SetBool("Down", true);

            }
            // h is taken raw; Update turns any value other than ±1 into the idle drift unless a
            // horizontal key is held.
            h = Joystick.GetComponent<JoystickMoto>().movimiento.x;
        
    }

    void Update()
    {

        // Keyboard fire also spawns the DisparoFX muzzle effect under LevelController, which
        // golpeBoton does not.
        if (Input.GetButtonDown("Punch") &&!muerto)
        {

            
            ActiveGun.GetComponent<MiniGunShooting>().GenerarBala();
            GameObject DisparoBala = Instantiate(DisparoFX, transform.position, Quaternion.identity);
            DisparoBala.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;

        }
        // Runs before the flag check below, so a fresh hit's timer begins counting on the next
        // frame; once more than 0.04 s of frame time has built up, the normal material returns.
        if (damageCount > 0)
        {
            damageCount += Time.deltaTime;
            if (damageCount > (0.04f))
            {
                damageCount = 0;
                spriteMoto.material = Original;
            }
        }
        if (damageMoto == true)
        {
            damageMoto = false;
            // damageMoto is raised by OnTriggerEnter2D and consumed here; seeding damageCount with
            // deltaTime makes it nonzero so the timer above starts.
            spriteMoto.material = Damage;
            damageCount += Time.deltaTime;
        }
        

        ground = transform.position.y;
        if (Input.GetButton("Horizontal"))
        {

            h = Input.GetAxis("Horizontal");
            if (h > 0)
            {
                h = 1;
                
            }
            else
            {
                h = -1;
                
            }

        }
        else if (h != 1 && h != -1)
        {
            // With no horizontal key, h keeps a ±1 it already has; any other value, including a
            // fractional joystick x, becomes -0.3, a slow leftward drift.
            h = -.3f;
            
        }
        

        if (Input.GetButton("Vertical"))
        {
            j = Input.GetAxis("Vertical");
            
            if (j > 0)
            {

                j = 1;
                anim.SetBool("Down", false);
                anim.SetBool("Up", true);

            }
            else if (j < 0)
            {

               
                    j = -1;
                    anim.SetBool("Up", false);
                    anim.SetBool("Down", true);
                
            }

        }
        else if (j != 1 && j != -1)
        {


            // With no vertical key, a ±1 j from the joystick keeps moving; any other value stops
            // vertical motion and clears both flags.
            j = 0;
            anim.SetBool("Down", false);
            anim.SetBool("Up", false);

        }

        Vector3 pointCam = camera.WorldToScreenPoint(gameObject.transform.position);
        // Blocks only motion toward an edge within 9% of the screen width: at 1000 px wide,
        // leftward stops at x ≤ 90 and rightward at x ≥ 910.
        if (pointCam.x <= camera.pixelWidth * .09 && h < 0)
        {
            h = 0;
        }

        if (pointCam.x >= camera.pixelWidth - camera.pixelWidth * .09 && h > 0)
        {
            h = 0;
        }

        // Same rule in world units: at a limit the player can still move away from it.
        if (transform.position.y <= limiteInferiorEscenario && j == -1)
        {
           
                j = 0;
                anim.SetBool("Down", false);
                anim.SetBool("Up", false);
            
        }
        if (transform.position.y >= limiteSuperiorEscenario && j == 1)
        {
            
            j = 0;
            anim.SetBool("Down", false);
            anim.SetBool("Up", false);
            
        }
        if (life > 0)
        {
            Vector3 movimiento = (Vector3.right * h + Vector3.up * j) * speed * Time.deltaTime;

            transform.position += movimiento;
        }
        else
        {
            // ExplYea makes the lost life and the explosion happen once per death; the explosion
            // is parented one unit to the bike's right so it travels with the drift.
            if (!ExplYea)
            {
                TotalControl.GetComponent<GameController>().RestLife();
                Explocion = Instantiate(explocionPrefab, new Vector3(transform.position.x + 1, transform.position.y), explocionPrefab.transform.rotation);
                Explocion.transform.parent = gameObject.transform;
                ExplYea = true;
            }
            if (!muerto)
            {
                muerto = true;
            }
            if (countReset < 4)
            {
                // -5.5 × 3.5 moves the wreck left at 19.25 units per second for about four
                // seconds.
                Vector3 movimiento = (Vector3.right * -5.5f + Vector3.up * 0) * (3.5f) * Time.deltaTime;
                transform.position += movimiento;
                countReset += Time.deltaTime;
            }
            // Once more than four seconds have passed, the bike respawns if GameController still
            // reports lives: full health, cleared flags, the level's Indicator position and a
            // reset timer. With none left, ShowDeathMenu(true) is called every frame from then on.
            if (countReset > 4)
            {
                if (TotalControl.GetComponent<GameController>().GetLife() > 0)
                {
                    TotalControl.GetComponent<GameController>().ShowDeathMenu(false);
                    life = Originalhealth;
                    muerto = false;
                    ExplYea = false;
                    transform.position = GameObject.FindGameObjectWithTag("LevelController").GetComponent<ControlNivelMoto>().Indicator.transform.position;
                    countReset = 0;
                }
                else
                {
                    TotalControl.GetComponent<GameController>().ShowDeathMenu(true);
                }
            }
            
        }
        
        

    }
    /// <summary>
    /// Fires the active gun's bullet while alive, without the muzzle effect of the Punch button.
    /// </summary>
    public void golpeBoton(string ataque)
    {
        if (!muerto)

        {
            ActiveGun.GetComponent<MiniGunShooting>().GenerarBala();

        }
    }
    private void OnTriggerEnter2D(Collider2D golpe)
    {


        // A hit counts only when the weapon is within 0.4 units above or below the bike's y, so
        // other lanes miss; jungle levels take the lower damage, and life may go below zero.
        if (golpe.CompareTag("Weapon"))
        {
            if (golpe.transform.position.y + .4f > transform.position.y)
            {
                if (golpe.transform.position.y - .4f < transform.position.y)
                {
                    damageMoto = true;
                    if (jungle)
                    {
                        life -= 1.5f;
                    }
                    else
                    {
                        life -= 4f;
                    }
                }
            }
        }
        if (golpe.CompareTag("Proyectil"))
        {
            // Projectiles use a wider 0.5-unit band and do twice the melee damage.
            if (golpe.transform.position.y + .5f > transform.position.y)
            {
                if (golpe.transform.position.y - .5f < transform.position.y)
                {
                    damageMoto = true;
                    if (jungle)
                    {
                        life -= 3f;
                    }
                    else
                    {
                        life -= 8f;
                    }
                }
            }
        }
        if (golpe.CompareTag("BossTruckHit"))
        {
            // The truck's hit zone counts only when it sits between 0.1 and 2.7 units above the
            // bike: with the bike at y 0, a collider at y 1 hits but one at y 3 does not.
            if (golpe.transform.position.y - .1f > transform.position.y)
            {
                if (golpe.transform.position.y - 2.7f < transform.position.y)
                {
                    damageMoto = true;
                    if (jungle)
                    {
                        life -= .75f;
                    }
                    else
                    {
                        life -= 2f;
                    }
                }
            }
        }
        // Hits at any height.
        if (golpe.CompareTag("WeaponMoto"))
        {                
                damageMoto = true;
            if (jungle)
            {
                life -= 2f;
            }
            else
            {
                life -= 6f;
            }
                    
        }

    }

}
