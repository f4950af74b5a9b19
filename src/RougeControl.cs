/*
 * Drives one enemy of a twin pair through an integer state in estadoRouge, stepped once per
 * physics tick from FixedUpdate. The states are: idle and facing the player (0), walking beside
 * the player to punch (1) or slash (2), stuck (3), walking back to the mark object (4), and a
 * death hop (6). A punch and a finished death both leave the state at 8, which has no case, so
 * nothing moves until ReturntoPlace or another caller changes it. TwinControl's TwinsControl is
 * told when this twin gets stuck, returns or dies, with NumerodeGemelo as its index.
 * OnTriggerEnter2D only lowers RougeLife and sets a damage flag, and the state machine consumes
 * that flag on its next step.
 */
using UnityEngine;

public class RougeControl : MonoBehaviour {

    /// <summary>
    /// True while the death hop is airborne; while set, ground stops tracking the body, and the
    /// flag is passed to the shadow every step.
    /// </summary>
    public bool jump;
    /// <summary>
    /// Lane height. It copies transform y on every step while not jumping, so during the death hop
    /// it keeps the pre-death value that serves as the landing line.
    /// </summary>
    public float ground;
    /// <summary>
    /// Hit points before difficulty scaling in Start. Punch and Kick hits take 3 and BossKick takes
    /// 30.
    /// </summary>
    public int RougeLife = 600;
    /// <summary>
    /// Threshold on the death hop's vertical speed j: above it j shrinks each step, and inside plus
    /// or minus this band it snaps negative and the fall begins.
    /// </summary>
    public float limiteSuperiorSalto = 0.3f;
    /// <summary>
    /// States 0 to 4 and 6 have cases in MaquinaDeEstados; 8 is a holding value with no behaviour.
    /// </summary>
    public int estadoRouge;
    /// <summary>
    /// When set, returning never notifies the twin controller, damage while idle always plays the
    /// hurt animation, and state 0 moves to 1 on its own after 2 seconds.
    /// </summary>
    public bool solo;
    public GameObject TwinControl;
    /// <summary>
    /// Index of this twin, passed with each TwinsControl call.
    /// </summary>
    public int NumerodeGemelo;

    private GameObject player;
    private Animator anim;
    private SpriteRenderer spriteRenderer;
    private Camera camera;

    private bool damage;
    /// <summary>
    /// Horizontal speed of the death hop: plus or minus 3.7 by facing, and zero near the screen
    /// edges.
    /// </summary>
    private float h;
    private bool jumpEnd;
    /// <summary>
    /// Vertical speed of the death hop. It starts at 3 and is set to 4 after landing.
    /// </summary>
    private float j = 3f;
    /// <summary>
    /// Set on the step the body arrives beside the player; the following step fires the attack and
    /// clears it.
    /// </summary>
    private bool punchit;
    private bool walk;

    private Vector3 movimientos;
    public GameObject mark;
    public GameObject Effect;
    public GameObject Point;

    public GameObject Sombra;

    /// <summary>
    /// Total time spent stuck in state 3; past 7 seconds the Liberar trigger fires and it resets.
    /// </summary>
    private float AtoradoContador;
    /// <summary>
    /// Time since the last Atorado trigger, which repeats every 1.2 seconds while stuck.
    /// </summary>
    private float intentarSalir;

    /// <summary>
    /// Hits taken while idle. When not solo, the fourth hit triggers a counter-approach instead of
    /// the hurt animation.
    /// </summary>
    private int furia;

    /// <summary>
    /// Latch so the switch to state 6 happens a single time.
    /// </summary>
    private bool FallRouge;

    public AudioClip DeathSound;
    public AudioClip Roar1;
    public AudioClip Roar2;

    public GameObject Slashfx;
     /// <summary>
     /// Solo idle timer; once it passes 2 seconds in state 0 the state becomes 1.
     /// </summary>
     private float changeState;

    /// <summary>
    /// Player's lane height, refreshed on every physics step for the sorting order.
    /// </summary>
    private float playerGround;
    private float subplayerGround;
    private float subground;
    private int render;

    private GameObject TotalControl;
    private int dificultad;
    private int punchModifier;
    private int kickModifier;

    // Use this for initialization
    void Start () {

        player = GameObject.FindGameObjectWithTag("Player");

        TotalControl = GameObject.FindGameObjectWithTag("TotalController");

        // A difficulty outside 0 to 2 falls back to 1, and the controller is asked to reset its
        // stored value. Difficulty 0 halves life (600 becomes 300) and 2 doubles it (600 becomes
        // 1200).
        dificultad = TotalControl.GetComponent<GameController>().Dificultad;
        if(dificultad < 0 || dificultad > 2){
            dificultad = 1;
            TotalControl.GetComponent<GameController>().ResetDificulty();
        }
        if(dificultad == 0){
            RougeLife = RougeLife/2;
        }else if (dificultad == 2){
            RougeLife = RougeLife*2;
        }

        punchModifier = TotalControl.GetComponent<GameController>().ReturnpunchModifier();
        kickModifier = TotalControl.GetComponent<GameController>().ReturnkickModifier();

        anim = GetComponent<Animator>();

        spriteRenderer = GetComponent<SpriteRenderer> ();

        camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        playerGround = player.GetComponent<PlayerControl> ().ground;

    }
	
	/// <summary>
	/// Runs on the physics tick, so Time.deltaTime here and in MaquinaDeEstados is the fixed step.
	/// The state machine moves first, then sorting, shadow and lane height use the new position.
	/// The death and solo checks take effect on the following step.
	/// </summary>
	void FixedUpdate () {

        MaquinaDeEstados();

        playerGround = player.GetComponent<PlayerControl> ().ground;

        // A player on a higher lane gives a larger order; the shadow receives the same value so it
        // layers with the body.
        spriteRenderer.sortingOrder = GetSortingOrder ();

        Sombra.GetComponent<ClonSombraGenerico> ().CheckJump (jump);

        Sombra.GetComponent<ClonSombraGenerico> ().GiveSortingOrder (spriteRenderer.sortingOrder);

        // While airborne, ground keeps its last value so the death hop lands back on the lane it
        // left.
        if (!jump) {
            ground = transform.position.y;
        }

        // The test is strictly below zero. With 600 life and 3-point hits, the 200th hit leaves 0
        // and the 201st gives -3, which starts the death.
        if(RougeLife < 0 && !FallRouge){
            estadoRouge = 6;
            FallRouge = true;
        }

        // changeState only grows in state 0 but is only cleared once it passes 2 seconds, so
        // partial idle time carries over into the next idle stretch.
        if (solo) {
            if (estadoRouge == 0) {
                changeState = changeState + Time.deltaTime;
            }
            if (changeState > 2.0f) {
                estadoRouge = 1;
                changeState = 0;
            }
        }

	}
    /// <summary>
    /// One step of the state machine. Each case reads the player's position live and writes
    /// transform directly.
    /// </summary>
    private void MaquinaDeEstados()
    {
        switch (estadoRouge)
        {
            case 0:
            // Flips localScale.x so a positive scale faces a player on the right and a negative
            // one faces a player on the left; equal x leaves the scale unchanged.
            if (player.transform.position.x > transform.position.x)
                {
                    if (transform.localScale.x < 0)
                    {
                        Vector3 temp = transform.localScale;
                        temp.x *= -1;
                    transform.localScale = temp;
                    }

                }
                if (player.transform.position.x < transform.position.x)
                {
                    if (transform.localScale.x > 0)
                    {
                        Vector3 temp = transform.localScale;
                        temp.x *= -1;
                    transform.localScale = temp;
                    }
                }
                // When not solo, hits 1 to 3 play the hurt animation and the fourth clears furia
                // and counters with state 1. Solo always plays the hurt animation.
                if (damage)
                {
                furia = furia + 1;
                if (furia > 3 && !solo) {
                    estadoRouge = 1;
                    furia = 0;
                } else {
                    anim.SetTrigger("Damage");
                }
                damage = false;
                }
            // Walk flags are cleared on every idle step so the animator leaves any walk animation.
            anim.SetBool("Walk", false);
            anim.SetBool("WalkB", false);
                punchit = false;
                break;
            // Approach and punch. The target is 3.5 units on the player's near side, at the
            // player's lane height and z 0.
            case 1:
            anim.SetBool("WalkB", false);
            if (player.transform.position.x > transform.position.x)
            {
                if (transform.localScale.x < 0)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                }

            }
            if (player.transform.position.x < transform.position.x)
            {
                if (transform.localScale.x > 0)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                }
            }

            // At 7 units per second with a 0.02 s step, the body moves at most 0.14 units per
            // step.
            float velocity = 7f * Time.deltaTime;
            furia = 0;
            anim.SetBool("Walk", walk);
            if (!punchit) {
                if (player.transform.position.x > transform.position.x) {
                    movimientos = Vector3.MoveTowards (transform.position, new Vector3 (player.transform.position.x - 3.5f, player.GetComponent<PlayerControl> ().ground, 0), velocity);
                    // MoveTowards returns the target itself once it is within one step, so
                    // equality marks arrival; walking stops and punchit is set.
                    if (movimientos != new Vector3 (player.transform.position.x - 3.5f, player.GetComponent<PlayerControl> ().ground, 0)) {
                        walk = true;
                    } else {
                        walk = false;
                        anim.SetBool ("Walk", walk);
                        punchit = true;
                    }
                    transform.position = movimientos;
                } else {
                    movimientos = Vector3.MoveTowards (transform.position, new Vector3 (player.transform.position.x + 3.5f, player.GetComponent<PlayerControl> ().ground, 0), velocity);
                    if (movimientos != new Vector3 (player.transform.position.x + 3.5f, player.GetComponent<PlayerControl> ().ground, 0)) {
                        walk = true;
                    } else {
                        walk = false;
                        anim.SetBool ("Walk", walk);
                        punchit = true;
                    }
                    transform.position = movimientos;
                }
            } else {
                // The punch fires one step after arrival, and the state parks at 8 with no
                // movement.
                anim.SetTrigger("Punch");
                estadoRouge = 8;
                punchit = false;
            }
            break;
            // Same approach as state 1, but the attack is a slash. The state becomes 3 (stuck),
            // and the twin controller is told through GemeloAtorado.
            case 2:
            anim.SetBool("WalkB", false);
            if (player.transform.position.x > transform.position.x)
            {
                if (transform.localScale.x < 0)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                }

            }
            if (player.transform.position.x < transform.position.x)
            {
                if (transform.localScale.x > 0)
                {
                    Vector3 temp = transform.localScale;
                    temp.x *= -1;
                    transform.localScale = temp;
                }
            }

                float velocity2 = 7f * Time.deltaTime;
                anim.SetBool("Walk", walk);
            furia = 0;
                if (!punchit) {
                    if (player.transform.position.x > transform.position.x) {
                        movimientos = Vector3.MoveTowards (transform.position, new Vector3 (player.transform.position.x - 3.5f, player.GetComponent<PlayerControl> ().ground, 0), velocity2);
                        if (movimientos != new Vector3 (player.transform.position.x - 3.5f, player.GetComponent<PlayerControl> ().ground, 0)) {
                            walk = true;
                        } else {
                            walk = false;
                            anim.SetBool ("Walk", walk);
                            punchit = true;
                        }
                        transform.position = movimientos;
                    }
                    else{
                        movimientos = Vector3.MoveTowards (transform.position, new Vector3 (player.transform.position.x + 3.5f, player.GetComponent<PlayerControl> ().ground, 0), velocity2);
                        if (movimientos != new Vector3 (player.transform.position.x + 3.5f, player.GetComponent<PlayerControl> ().ground, 0)) {
                            walk = true;
                        } else {
                            walk = false;
                            anim.SetBool ("Walk", walk);
                            punchit = true;
                        }
                        transform.position = movimientos;
                    }
                }else{
                    anim.SetTrigger ("Slash");
                    estadoRouge = 3;
                    TwinControl.GetComponent<TwinsControl> ().GemeloAtorado (NumerodeGemelo);
                    punchit = false;
                }
                break;
            // Stuck. The Atorado retry fires every 1.2 s and Liberar fires after 7 s of
            // accumulated time, which hits can shorten through OnTriggerEnter2D. The state value
            // itself is not changed here.
            case 3:
            AtoradoContador = AtoradoContador + Time.deltaTime;
            intentarSalir = intentarSalir + Time.deltaTime;
            furia = 0;
            if (intentarSalir > 1.2f)
                {
                anim.SetTrigger("Atorado");
                intentarSalir = 0;
                }
                if (AtoradoContador > 7f)
                {
                    anim.SetTrigger("Liberar");
                // Both timers clear on release so the 7 s count restarts from zero.
                AtoradoContador = 0;
                intentarSalir = 0;
            }
                if (damage)
                {
                    anim.SetTrigger("Damage");
                    damage = false;
                }
                break;
            // Walks back to mark at 6 units per second with the backwards walk animation. Both
            // branches of the player check do the same thing.
            case 4:
                float velocity4 = 6f * Time.deltaTime;
                anim.SetBool("WalkB", walk);
                if (player.transform.position.x > transform.position.x)
                {
                    movimientos = Vector3.MoveTowards(transform.position, mark.transform.position, velocity4);
                    // Arrival is MoveTowards returning mark's exact position. Idle resumes, and
                    // only a non-solo twin reports back through GemeloRegreso.
                    if (movimientos != mark.transform.position)
                    {
                        walk = true;
                    }
                    else
                    {
                        walk = false;
                        estadoRouge = 0;
                        if (!solo) {
                            TwinControl.GetComponent<TwinsControl>().GemeloRegreso(NumerodeGemelo);
                        }
                        anim.SetBool("WalkB", walk);
                    }
                    transform.position = movimientos;
                }
                else
                {
                    movimientos = Vector3.MoveTowards(transform.position, mark.transform.position, velocity4);
                    if (movimientos != mark.transform.position)
                    {
                        walk = true;
                    }
                    else
                    {
                        walk = false;
                        estadoRouge = 0;
                    if(!solo){
                        TwinControl.GetComponent<TwinsControl>().GemeloRegreso(NumerodeGemelo);
                    }
                        anim.SetBool("WalkB", walk);
                    }
                    transform.position = movimientos;
                }
                break;
            case 6:
            // TwinDeath and the Death flag are sent on every step while in this state, not only on
            // the first one.
            TwinControl.GetComponent<TwinsControl> ().TwinDeath (NumerodeGemelo);
            anim.SetBool ("Death", true);
            jump = true;
            float v0 = 0;
                // Trace from j = 3. While j > 0.3, each step multiplies it by 0.8 (3, 2.4, 1.92 …
                // 0.322, 0.258). At 0.258 the band check sets j to -0.3 and sets jumpEnd. From
                // then on j is multiplied by about 1.078 per step (-0.323, -0.348 …), so the fall
                // speeds up.
                if (j > limiteSuperiorSalto)
                {
                    v0 = 0.8f;
                }
                if (j < limiteSuperiorSalto && j > -limiteSuperiorSalto)
                {
                    j = -limiteSuperiorSalto;
                    jumpEnd = true;
                }
                if(j <= limiteSuperiorSalto){
                        v0 = 1.077777778f;
                }

                j = j * v0;
                // The hop pushes opposite the facing: a positive scale (facing right) gives -3.7.
                if (transform.localScale.x < 0) {
                    h = 3.7f;
                } else {
                    h = -3.7f;
                }

                Vector3 screenPos = camera.WorldToScreenPoint (gameObject.transform.position);
                // Within 5% of the screen width from either edge, the horizontal push stops, so
                // the body slides no closer to that edge.
                if(screenPos.x <= camera.pixelWidth*0.05){
                    h = 0;
                }
                if(screenPos.x >= camera.pixelWidth - camera.pixelWidth*0.05){
                    h = 0;
                }

            // Both speeds are scaled by 2.5 and the step time. For example, j = 2.4 with a 0.02 s
            // step rises 0.12 units.
            Vector3 salto = (Vector3.right *h + Vector3.up* j)*2.5f* Time.deltaTime;
                transform.position = transform.position + salto;
                // Landing is only checked on the way down, within 0.2 above the frozen ground. On
                // landing, jump clears, the state parks at 8, j is set to 4 and the death sound
                // plays.
                if (jumpEnd) {
                    if (ground + 0.2 >= transform.position.y) {
                        jump = false;
                        estadoRouge = 8;
                        j = 4f;
                        jumpEnd = false;
                    GetComponent<AudioSource>().clip = DeathSound;
                    GetComponent<AudioSource>().Play();
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Hits only count in states 0 and 3. Punch and Kick need the player's lane within 0.25 of this
    /// body's y, both bounds exclusive; for example, player ground 1.0 accepts y between 0.75 and
    /// 1.25.
    /// </summary>
    void OnTriggerEnter2D(Collider2D golpe)
    {
        if(estadoRouge == 0) {
            if (player.GetComponent<PlayerControl>().ground + 0.25f > transform.position.y) {
                if (player.GetComponent<PlayerControl>().ground - 0.25f < transform.position.y) {
                    if (golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick")) {
                        damage = true;
                        RougeLife = RougeLife - 3;
                    }
                }
            }
        }
        if(estadoRouge == 3) {
            if (player.GetComponent<PlayerControl>().ground + 0.25f > transform.position.y) {
                if (player.GetComponent<PlayerControl>().ground - 0.25f < transform.position.y) {
                        if (golpe.CompareTag ("Punch") || golpe.CompareTag ("Kick")) {
                        damage = true;
                    RougeLife = RougeLife - 3;
                    // While stuck, each punch or kick also adds one frame's time to the stuck
                    // timer.
                    AtoradoContador = AtoradoContador + Time.deltaTime;
                        }
                }
            }
                // BossKick skips the lane check. It takes 30 life, brings the release 2 seconds
                // closer and spawns Effect at Point.
                if (golpe.CompareTag ("BossKick")) {
                    RougeLife = RougeLife - 30;
                    damage = true;
                    AtoradoContador = AtoradoContador + 2f;
                    GameObject explode = Instantiate (Effect, Point.transform.position, Quaternion.identity);
                }
            
        }
    }
    /// <summary>
    /// Starts the walk back to mark and clears any pending Punch and Slash triggers so a queued
    /// attack does not replay after the return.
    /// </summary>
    public void ReturntoPlace(){
        estadoRouge = 4;
        anim.ResetTrigger("Punch");
        anim.ResetTrigger("Slash");
    }
    /// <summary>
    /// True while the death hop is airborne. Otherwise it is true only when the player's lane is
    /// within 0.25 of this body's y, the same band OnTriggerEnter2D uses.
    /// </summary>
    public bool GolpeValido(){
        bool Valido = false;
        if (!jump) {
            if (player.GetComponent<PlayerControl>().ground + 0.25f > transform.position.y) {
                if (player.GetComponent<PlayerControl>().ground - 0.25f < transform.position.y) {
                    Valido = true;
                }
            }
        } else {
            Valido = true;
        }
        return Valido;
    }
    /// <summary>
    /// Counts 0.15-unit steps from this lane to the player's lane. With player ground 1.0 and own
    /// ground 0.5, subground passes 0.65, 0.8, 0.95 and 1.1, giving 4. A lower player gives a
    /// negative count, and equal lanes give 0.
    /// </summary>
    private int GetSortingOrder(){
        render = 0;
        subground = ground;
        subplayerGround = playerGround;
        if (playerGround > ground) {
            while (subplayerGround > subground) {
                subground += 0.15f;
                render += 1;
            }
        } else {
            while (subplayerGround < subground) {
                subground -= 0.15f;
                render -= 1;
            }
        }
        return render;
    }
    public int ReturnLife(){
        return RougeLife;
    }
    /// <summary>
    /// Swapping the clip on the shared AudioSource cuts off whatever it was playing.
    /// </summary>
    public void GenerarRoar1(){
        GetComponent<AudioSource>().clip = Roar1;
        GetComponent<AudioSource>().Play();
    }
    public void GenerarRoar2(){
        GetComponent<AudioSource>().clip = Roar2;
        GetComponent<AudioSource>().Play();
    }
    public void GenerarSlashSound(){
        // Spawns Slashfx at the prefab's own position and rotation.
        GameObject slash = Instantiate (Slashfx);
    }
}
