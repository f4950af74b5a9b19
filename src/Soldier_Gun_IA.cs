/*
 * Runs a ranged enemy from Update over three modes in comportamiento. Mode 0 slides vertically
 * onto the player's lane and fires the Shot trigger, 1 wanders in random moves and pauses, and 2
 * walks beside the player to punch. After 3.1 seconds of wandering Update picks 2 with about a 19%
 * chance and 0 otherwise, so the soldier mostly alternates between lining up to shoot and
 * wandering. The attack and a fall both return to 1, and timeNextAction serves as both the wander
 * countdown and the attack timer. GenerarBala spawns the projectile and its sound.
 */
using UnityEngine;

public class Soldier_Gun_IA : MonoBehaviour {

    private float cambiarComportamiento;    

    public int comportamiento;

    public GameObject controlador;

    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;

    //Animation properties
    private Animator animPlayer;
    /// <summary>
    /// Projectile prefab that GenerarBala spawns at PuntoDeOrigen.
    /// </summary>
    public GameObject ObjetoLanzable;
    public GameObject PuntoDeOrigen;
    public GameObject GunSound;

    private GameObject player;
    private SpriteRenderer spriteRenderer;
    private ControlNivel cNivel;

    private float siguienteGolpe;
    public float runSpeed = 2f;
    public float minTimeDaño = 1f;
    public float maxTimeDaño = 3f;
    public bool walk;
    /// <summary>
    /// Seconds of wandering before the next mode choice.
    /// </summary>
    private float tiempoCambioComportamiento = 3.1f;

    private float esperaMovimiento;
    private float timeNextAction;
    private bool stanby;
    private bool punchit;

    private float x;
    private float y;

    private ControladorEnemigo controlEnemigo;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        animPlayer = this.gameObject.GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        cNivel = controlador.GetComponent<ControlNivel>();
        siguienteGolpe = Random.Range(minTimeDaño, maxTimeDaño);
        esperaMovimiento = Random.Range(0.4f, 0.8f);
        controlEnemigo = GetComponent<ControladorEnemigo>();
    }

    // Update is called once per frame
    void Update()
    {

        MaquinaDeEstados();
        // The choice is made once per visit, since either branch leaves mode 1 and mode 0 resets
        // the timer when it shoots. Random.Range(0, 0.99) below 0.19 is a 0.19/0.99, about 19.2%,
        // chance of the melee approach.
        if (comportamiento == 1)
        {
            if (cambiarComportamiento < tiempoCambioComportamiento)
            {
                cambiarComportamiento = cambiarComportamiento + Time.deltaTime;
            }
            else if (Random.Range(0f, 0.99f) < 0.19f)
            {
                comportamiento = 2;
            }
            else
            {
                comportamiento = 0;
            }
        }
        // A fall always stops the walk animation, overriding the state machine.
        if(controlEnemigo.fall){
            walk = false;
        }
        animPlayer.SetBool("Walk", walk);
    }
    void MaquinaDeEstados()
    {
        switch (comportamiento)
        {
            case 0:
                // Moves straight up or down at 4 units per second toward the player's lane,
                // keeping its own x.
                float velocity2 = 4f * Time.deltaTime;
                Vector3 moviimientos = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, player.GetComponent<PlayerControl>().ground, 0), velocity2);
                // Position only updates in standing, Walk or WalkB. The arrival check below uses
                // the computed step, so Shot can fire even on a frame where the move was held
                // back.
                if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")){
                    transform.position = moviimientos;
                }
                walk = true;
                if (moviimientos == new Vector3(transform.position.x, player.GetComponent<PlayerControl>().ground, 0)){
                    // On arrival the Shot trigger fires and wandering starts with stanby false, so
                    // the first pick flips to standing still. The mode timer restarts at 0.
                    animPlayer.SetTrigger("Shot");
                    comportamiento = 1;
                    stanby = false;
                    timeNextAction = 0f;
                    cambiarComportamiento = 0;

                    }
                break;
            case 1:
                if (timeNextAction <= 0)
                {
                    animPlayer.ResetTrigger("Fall");
                    animPlayer.ResetTrigger("Danno");
                    // A new pick happens when the countdown expires and lasts 1.5 to 2.5 s.
                    // Pending Fall and Danno triggers are cleared and the stand/walk phase flips.
                    timeNextAction = Random.Range(1.5f, 2.5f);
                    stanby = !stanby;
                    walk = !stanby;
                    x = Random.Range(-2f, 2f);
                    y = Random.Range(-2f, 2f);
                    while (x == y)
                    {
                        y = Random.Range(-1.5f, 1.5f);
                    }
                    // After the shift no component lies inside (-0.3, 0.3); for example, 0.1
                    // becomes 0.9.
                    if (x > -0.3 && x < 0.3)
                    {
                        x += 0.8f;
                    }
                    if (y > -0.3 && y < 0.3)
                    {
                        y += 0.8f;
                    }
                    // Reflects inward at the scene bounds, and back toward the player beyond 5
                    // units.
                    if (transform.position.y <= limiteInferiorEscenario && y < 0f) {
                        y = -y;
                    }
                    if (transform.position.y >= limiteSuperiorEscenario && y > 0f) {
                        y = -y;
                    }
                    if(transform.position.x < player.transform.position.x - 5f && x < 0f){
                    x = -x;
                    }
                    if(transform.position.x > player.transform.position.x + 5f && x > 0f){
                    x = -x;   
                    }
                }
                timeNextAction -= Time.deltaTime;
                if (!stanby)
                {
                    // While walking, hitting a bound while moving outward stops vertical motion
                    // and forces a new pick on the next frame.
                    if (transform.position.y <= limiteInferiorEscenario && y < 0f) {
                        y = 0f;
                        timeNextAction = 0f;
                    }
                    if (transform.position.y >= limiteSuperiorEscenario && y > 0f) {
                        y = 0f;
                        timeNextAction = 0f;
                    }
                    // Backwards plays when the move leads away from the player.
                    if (x < 0)
                    {
                        if (player.transform.position.x > transform.position.x)
                        {
                            animPlayer.SetBool("Backwards", true);
                        }
                        else
                        {
                            animPlayer.SetBool("Backwards", false);
                        }
                    }
                    
                                if (x > 0)
                                {
                                    if (player.transform.position.x < transform.position.x)
                                    {
                                        animPlayer.SetBool("Backwards", true);
                                    }
                                    else
                                    {
                                        animPlayer.SetBool("Backwards", false);
                                    }
                                }
                                // With runSpeed 2 and y = -1, the body moves 2 units down per
                                // second.
                                Vector3 movimiento = (Vector3.right * x + Vector3.up * y) * runSpeed * Time.deltaTime;
                                if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("WalkB")){
                                    transform.position = transform.position + movimiento;
                                }

                }
                break;
            case 2:
                // Approaches at 4.5 units per second toward 2 units beside the player on their
                // lane. Arrival is MoveTowards returning the exact target.
                float velocity = 4.5f * Time.deltaTime;

                if (!punchit)
                {
                    if (player.transform.position.x > transform.position.x)
                    {
                        Vector3 movimientos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0), velocity);
                            if (movimientos != new Vector3(player.transform.position.x - 2f, player.GetComponent<PlayerControl>().ground, 0))
                            {
                                walk = true;
                            timeNextAction = 0f;
                            animPlayer.SetBool("Backwards", false);
                        }
                        else
                            {
                                walk = false;
                                punchit = true;
                                timeNextAction = 0f;
                            }
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
                            transform.position = movimientos;
                        }
                    }
                    else
                    {
                        Vector3 movimientos = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0), velocity);
                            if (movimientos != new Vector3(player.transform.position.x + 2f, player.GetComponent<PlayerControl>().ground, 0))
                            {
                                walk = true;
                            timeNextAction = 0f;
                            animPlayer.SetBool("Backwards", false);
                        }
                        else
                            {
                                walk = false;
                                punchit = true;
                                timeNextAction = 0f;
                            }
                        if (animPlayer.GetCurrentAnimatorStateInfo(0).IsName("standing") || animPlayer.GetCurrentAnimatorStateInfo(0).IsName("Walk")){
                            transform.position = movimientos;
                        }
                    }
                }
                else
                {
                    // Punch fires once, on the first frame after arrival. After 1.2 s the soldier
                    // wanders again with stanby true.
                    if (timeNextAction == 0f)
                    {
                        animPlayer.SetTrigger("Punch");
                    }
                    timeNextAction = timeNextAction + Time.deltaTime;
                    if (timeNextAction > 1.2f)
                    {
                        comportamiento = 1;
                        punchit = false;
                        timeNextAction = 0f;
                        cambiarComportamiento = 0f;
                        stanby = true;
                    }

                }
                // A fall returns the soldier to wandering with 1.55 s of mode time left and a 2 s
                // standing pause first.
                if (controlEnemigo.fall){
                    comportamiento = 1;
                    cambiarComportamiento = tiempoCambioComportamiento / 2f;
                    timeNextAction = 2f;
                    punchit = false;
                    stanby = true;
                    Debug.Log("CAYENDO");
                }
                break;
        }
    }
    /// <summary>
    /// Spawns ObjetoLanzable at PuntoDeOrigen, parents it under the object tagged LevelController,
    /// and spawns the GunSound object at the soldier's position.
    /// </summary>
    public void GenerarBala(){
        GameObject PuntoLanzado = Instantiate(ObjetoLanzable, PuntoDeOrigen.transform.position, Quaternion.identity);
        PuntoLanzado.transform.parent = GameObject.FindGameObjectWithTag("LevelController").transform;
        GameObject Gunfx = Instantiate (GunSound, transform.position, Quaternion.identity);
    }
}
