/*
 * Runs one scrolling brawler stage. Start places the player found by the "Player" tag, or a
 * spawned default, at the origin point, creates the on-screen joystick, buttons and bars, and sets
 * the camera's horizontal bounds from the foreground tiles. Each frame, Update advances the
 * hit-combo display, recycles four foreground tiles (and four background tiles when fondo is set)
 * so the player stays between the middle two, and then runs the wave state machine. The machine
 * rolls a wave size and an enemy group, spawns through CreacionEnemigo into per-prefab rows of
 * EnemigosEnJuego, and waits for enemies to report their deaths through MuerteEnemigo. Score comes
 * from combos, coins and a time bonus, and goes to the GameController found by tag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ControlNivelSur : MonoBehaviour
{
    /// <summary>
    /// Stage id sent with the final score to GameController.GetFinalLevelScore in GetFinalScore.
    /// </summary>
    public int IdDeEscenario;
    /// <summary>
    /// Spawn points. The first enemy of each wave uses one of the first three and later ones use
    /// any of them, so at least three are needed.
    /// </summary>
    public GameObject[] EnemySpawner;
    /// <summary>
    /// Enemy prefabs. An index here is both the prefab that gets cloned and the row used in
    /// EnemigosEnJuego and NumDeEnemigos. Waves draw from groups of three consecutive indices
    /// starting at 0, 3, 6, 9 or 12, so indices up to 14 are read. Each prefab's
    /// ControladorEnemigo.numeroEnemigo picks which case of CreacionEnemigo and MuerteEnemigo
    /// handles it.
    /// </summary>
    public GameObject[] Enemigos;
    /// <summary>
    /// Live enemies per row of EnemigosEnJuego. The value is also the next free column of that row,
    /// and the array needs at least as many entries as Enemigos because Start zeroes one per
    /// prefab.
    /// </summary>
    public int[] NumDeEnemigos;
    /// <summary>
    /// Replaced in Start by a tag lookup, so an inspector value does not survive.
    /// </summary>
    public GameObject player;
    /// <summary>
    /// Four ground tiles ordered left to right by x. Update keeps the player between entries 1 and
    /// 2 by rebuilding the end tiles. The camera bounds and the boss window are also read from
    /// these tiles.
    /// </summary>
    public GameObject[] Foregrounds;
    /// <summary>
    /// Balances rightward tile shifts against leftward ones around a rest value of 7. A right shift
    /// takes it to 8, which triggers a decoration attempt and brings it back to 7, and a left shift
    /// lowers it. Example: one step left gives 6, the next step right gives 7 with no attempt, and
    /// only a second step right reaches 8.
    /// </summary>
    int FGObjectCreate = 7;
    /// <summary>
    /// Four background tiles in the same left-to-right order as Foregrounds, recycled only when
    /// fondo is set.
    /// </summary>
    public GameObject[] Backgrounds;
    /// <summary>
    /// Decoration prefabs. When empty, FGObjectCreate never changes and no decorations are spawned.
    /// </summary>
    public GameObject[] FGObjects;
    /// <summary>
    /// Template cloned for each new background tile, placed Backgrounddistance from its neighbour.
    /// </summary>
    public GameObject BaseBackground;
    /// <summary>
    /// Template cloned for each new foreground tile, placed Foregrounddistance from its neighbour.
    /// </summary>
    public GameObject BaseForegrounds;
    public bool revivir1;
    public bool revivir2;
    /// <summary>
    /// Parent of new background tiles, and of decorations when fondo is false.
    /// </summary>
    public GameObject Backgroundsfather;
    /// <summary>
    /// While true, Update re-enters boss mode and sets ContadorPiso to 0 on every frame.
    /// </summary>
    public bool ActivarModoJefePrueba;
    /// <summary>
    /// Vertical limits copied into the AI component of each spawned enemy.
    /// </summary>
    public float limiteSuperiorEscenario;
    public float limiteInferiorEscenario;
    /// <summary>
    /// Column count of EnemigosEnJuego, fixed in Awake. It is also the cap numMaxEnemigos grows
    /// toward after each cleared wave.
    /// </summary>
    public int numeroTotalEnemigos;
    /// <summary>
    /// Wave size bounds for Random.Range, whose upper end is excluded: min 3 and max 6 give waves
    /// of 3, 4 or 5. Both bounds rise by one after each cleared boss or Restaurant wave while max
    /// is below numeroTotalEnemigos.
    /// </summary>
    public int numMinEnemigos;
    public int numMaxEnemigos;
    /// <summary>
    /// Start sets this to 1, and permitirAvazar or the boss test set it to 0. Each right shift
    /// whose new tile passes the camera's right bound raises it by one. State 0 of the machine
    /// waits for it to be positive, and the camera's right bound is extended only while it is under
    /// 3.
    /// </summary>
    public int ContadorPiso;
    public int NumeroDeRepeticiones;
    /// <summary>
    /// Spacing between neighbouring foreground tiles when a new one is built; Backgrounddistance
    /// plays the same role for background tiles.
    /// </summary>
    public float Foregrounddistance;
    public float Backgrounddistance;
    /// <summary>
    /// Replaced in Start by an instance of prefabjoystick parented to this object.
    /// </summary>
    public GameObject Joystick;
    public GameObject BarradeVida;
    /// <summary>
    /// Wave size rolled in state 1. Zero means not rolled yet, which is why every reset sets it
    /// back to 0.
    /// </summary>
    int numEnemigosEtapa;
    /// <summary>
    /// Spawned and dead counts for the current wave; state 2 treats the wave as cleared when they
    /// match.
    /// </summary>
    int numEnemigosCreados;
    int numEnemigosDestruidos;
    /// <summary>
    /// Seconds until the next spawn in state 1, counted down with Time.deltaTime, so it halts while
    /// paused.
    /// </summary>
    float contadorCreacion;
    /// <summary>
    /// Set by modoJefeStart. It stops tile recycling in Update and lets a cleared wave restart the
    /// machine from state 0.
    /// </summary>
    bool modoJefe;
    float contar1;
    float contar2;
    public GameObject PausaMenu;
    GameObject camera;
    /// <summary>
    /// When true, background tiles recycle and decorations are parented to this object instead of
    /// Backgroundsfather.
    /// </summary>
    public bool fondo;
    /// <summary>
    /// Prefab for the character bars, cloned at the position stored in the prefab.
    /// </summary>
    public GameObject BarrasPersonaje;

    /// <summary>
    /// Wave state: 0 waits for ContadorPiso to be positive, 1 spawns, 2 waits until every spawned
    /// enemy has died.
    /// </summary>
    int modoDeJuego;
    /// <summary>
    /// One row per Enemigos index and one column per live enemy. For types 0, 3, 9 and 14 the row
    /// is kept packed from column 0, and each enemy's ControladorEnemigo.NumeroEnEscenario holds
    /// its current column.
    /// </summary>
    GameObject[,] EnemigosEnJuego;
    /// <summary>
    /// Sliding window of eight decoration slots. On each attempt the object in slot 0 is destroyed
    /// and the rest move down one, freeing slot 7.
    /// </summary>
    GameObject[] FGObjectsInGame;
    /// <summary>
    /// Index into EnemySpawner chosen for the enemy being created.
    /// </summary>
    int SpawnerPorSalir;
    int RepeticionesTotales;
    float ultimox;
    /// <summary>
    /// Shared by Pausa and Pausando, so either one can undo a pause made by the other.
    /// </summary>
    bool pause;
    public GameObject prefabjoystick;
    public GameObject prefabButtons;
    /// <summary>
    /// Cached from the buttons instance so that pausing can hide it and resuming can show it again.
    /// </summary>
    GameObject BotonesDerecho;
    GameObject BotonesTotal;
    /// <summary>
    /// Hits in the current combo. It resets only when the fade finishes or on DamageContadorReset.
    /// </summary>
    int sumar;
    /// <summary>
    /// Set by ContadorIncrementar. The hit is counted on the next Update, so at most one hit counts
    /// per frame.
    /// </summary>
    bool IncrCont;
    /// <summary>
    /// Seconds since the last counted hit while the combo is held on screen, and zero when idle.
    /// FadeTime measures the fade-out the same way.
    /// </summary>
    float HitTime;
    float FadeTime;
    GameObject SuperBoton;
    /// <summary>
    /// Half-width of the camera window in boss mode, measured from foreground tile 1.
    /// </summary>
    public int LimiteHorizontallJefe;
    /// <summary>
    /// Spawned when no tagged player exists. It must carry the "Player" tag, or the second lookup
    /// in Start finds nothing.
    /// </summary>
    public GameObject defaulPlayer;

    /// <summary>
    /// Kill count and best combo for this level, read back through ReturnMaximoMuertes and
    /// ReturnMaximoCombo.
    /// </summary>
    private int muertesTotales;
    private int comboTotal;
    /// <summary>
    /// When false, Start makes the buttons and the joystick's GUITexture visible.
    /// </summary>
    public bool esinicial;

    /// <summary>
    /// The object tagged "TotalController". Its GameController receives achievements, kills, lost
    /// lives and scores.
    /// </summary>
    GameObject TotalControl;
    /// <summary>
    /// Level points. Each combo hit adds the current combo length, each coin adds one, and
    /// GetFinalScore adds a time bonus.
    /// </summary>
    int LevelScore;
    /// <summary>
    /// One-shot request to enter state 1; Update consumes it and clears it in the same frame.
    /// </summary>
    public bool GeneradorEnemigosGo;

    /// <summary>
    /// The three combo HUD parts below are always faded together.
    /// </summary>
    public Text Hit;
    public Text NumberC;
    public Image Splat;

    /// <summary>
    /// The player is moved here in Start.
    /// </summary>
    public GameObject puntoDeOrigen;

    //Boss
    public GameObject Boss;

    //Items desbloqueables
    public GameObject[] ContenedorDeItem;

    /// <summary>
    /// When true, a cleared wave goes straight back to spawning in state 1, even outside boss mode.
    /// </summary>
    public bool Restaurant;

    /// <summary>
    /// Seconds of play summed from Time.deltaTime, so paused time adds nothing. It is the divisor
    /// of the time bonus.
    /// </summary>
    private float tiempoTotalDeJuego = 0;
    /// <summary>
    /// First index of the enemy group for the current wave: 0, 3, 6, 9 or 12.
    /// </summary>
    int EnemyID;

    /// <summary>
    /// Runs after Awake, so EnemigosEnJuego already exists. It sets up the player, input, HUD and
    /// camera before the first Update.
    /// </summary>
    void Start()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        TotalControl.GetComponent<GameController>().SetLvlContr();

        Joystick = Instantiate(prefabjoystick);
        Joystick.transform.parent = gameObject.transform;

        // When no tagged player exists, one is created from defaulPlayer and looked up again by
        // tag just below. Everything after that dereferences the player without a check.
        player = GameObject.FindGameObjectWithTag("Player");
        if(player == null)
        {
            Instantiate(defaulPlayer);
        }

        player = GameObject.FindGameObjectWithTag("Player");
        // Parenting ties the player to this level object; nextLevel undoes it before the level
        // changes.
        player.transform.parent = this.gameObject.transform;
        player.GetComponent<PlayerControlSur>().enabled = true;
        player.GetComponent<PlayerControlSur>().ReStart();
        player.transform.position = puntoDeOrigen.transform.position;
        // The joystick is handed over only after the player has been restarted and placed.
        player.GetComponent<PlayerControlSur>().GetJoystick(Joystick);

        BotonesTotal = Instantiate(prefabButtons);
        BotonesTotal.transform.parent = this.gameObject.transform;

        // The right-side button and the special button are cached here so Pausa and Pausando can
        // toggle them.
        BotonesDerecho = BotonesTotal.GetComponent<HUD_ControlesMovil>().botonRight;
        SuperBoton = BotonesTotal.GetComponent<HUD_ControlesMovil>().boton_S;

        // The joystick looks up the player only now, after the player is tagged, placed and
        // enabled.
        Joystick.GetComponent<Joystick>().FindPlayer();
        // The bars are cloned at the prefab's own position and then parented to this object.
        GameObject BarrasPeronaje = Instantiate(BarrasPersonaje, BarrasPersonaje.transform.position, Quaternion.identity);
        BarrasPeronaje.transform.parent = this.gameObject.transform;
        player.GetComponent<CharlieIA>().Joystick = Joystick;
        player.GetComponent<CharlieIA>().Buttons = BotonesTotal;

        if (esinicial == false)
        {
            BotonesTotal.SetActive(true);
            // Only the GUITexture component is enabled here; the joystick object itself is toggled
            // by the pause methods.
            Joystick.GetComponent<GUITexture>().enabled = true;
        }

        camera = GameObject.FindGameObjectWithTag("MainCamera");
        camera.GetComponent<CameraFollow>().FindPlayer();
        // The camera starts limited to the span from the leftmost to the rightmost foreground
        // tile.
        camera.GetComponent<CameraFollow>().minXAndY.x = Foregrounds[0].transform.position.x;
        camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[3].transform.position.x;
        // A positive value lets state 0 of the machine move to spawning on the first frame.
        ContadorPiso = 1;

        // NumDeEnemigos needs at least Enemigos.Length entries, or this loop throws.
        for (int i = 0; i < Enemigos.Length; i++)
        {
            NumDeEnemigos[i] = 0;
        }
        // A near-zero fade duration hides the combo HUD at once.
        Hit.CrossFadeAlpha(0.0f, 0.001f, true);
        NumberC.CrossFadeAlpha(0.0f, 0.001f, true);
        Splat.CrossFadeAlpha(0.0f, 0.001f, true);

        // The first enemy appears two seconds after spawning begins, because state 1 counts this
        // down before creating anything.
        contadorCreacion = 2.0f;

        FU_Ads.RequestInterstitial();
    }

    /// <summary>
    /// Runs before Start, so the enemy table and the decoration window are sized from inspector
    /// values before any spawn. It also starts the AudioSource on this object.
    /// </summary>
    void Awake()
    {
        // Each row can hold numeroTotalEnemigos live enemies of one prefab.
        EnemigosEnJuego = new GameObject[Enemigos.Length, numeroTotalEnemigos];
        FGObjectsInGame = new GameObject[8];
        GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Each frame, in order: play time, the pause key, the combo HUD, tile recycling outside boss
    /// mode, then one step of the state machine.
    /// </summary>
    void Update()
    {
        tiempoTotalDeJuego = tiempoTotalDeJuego + Time.deltaTime;

        if (Input.GetButtonDown("Pausa"))
        {
            Pausa("Algo");
        }

        // Counts one pending hit. Trace of a five-hit combo: sumar goes from 1 to 5, the label
        // changes to "HITS" at 2, achievement 5 is reported when sumar equals 5, and LevelScore
        // gains 1+2+3+4+5 = 15.
        if (IncrCont == true)
        {
            sumar++;
            // Only exact values are reported. Because sumar rises by one per hit, each threshold
            // fires once per combo.
            switch (sumar)
            {
                case 5:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(5);
                    break;
                case 10:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(10);
                    break;
                case 20:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(20);
                    break;
                case 30:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(30);
                    break;
                case 40:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(40);
                    break;
                case 50:
                    TotalControl.GetComponent<GameController>().HitComboAchievement(50);
                    break;
            }

            if (sumar > comboTotal)
            {
                comboTotal = sumar;
            }

            // The number text is refreshed on every hit; the label changes only at the second hit
            // and returns to "HIT" when the combo ends.
            NumberC.text = "" + sumar;
            if (sumar == 2)
            {
                Hit.text = "HITS";
            }
            // Each hit fades the HUD in almost instantly and retriggers the label animation.
            Hit.CrossFadeAlpha(1.0f, 0.001f, true);
            NumberC.CrossFadeAlpha(1.0f, 0.001f, true);
            Splat.CrossFadeAlpha(1.0f, 0.001f, true);
            Hit.GetComponent<Animator>().SetTrigger("Move");

            IncrCont = false;
            // Starting HitTime at one frame's delta makes it positive, so the hold timer below
            // begins in this same frame.
            HitTime = HitTime + Time.deltaTime;
            LevelScore = LevelScore + sumar;
        }
        // Holds the HUD for about 0.6 s after the last hit, then starts a 1.5 s fade and hands
        // over to FadeTime.
        if (HitTime > 0)
        {
            HitTime = HitTime + Time.deltaTime;
            if (HitTime > 0.6f)
            {
                Hit.CrossFadeAlpha(0.0f, 1.5f, false);
                NumberC.CrossFadeAlpha(0.0f, 1.5f, false);
                Splat.CrossFadeAlpha(0.0f, 1.5f, false);
                HitTime = 0;
                FadeTime = FadeTime + Time.deltaTime;
            }
        }
        // After 1.6 s of fading the combo ends. A hit before that zeroes both timers through
        // ContadorIncrementar, so the count continues. In practice, hits up to about 2.2 s apart
        // still chain.
        if (FadeTime > 0)
        {
            FadeTime = FadeTime + Time.deltaTime;
            if (FadeTime > 1.6f)
            {
                sumar = 0;
                Hit.text = "HIT";
                FadeTime = 0;
            }
        }

        // Boss-mode test switch, applied again on every frame while it is set.
        if (ActivarModoJefePrueba == true)
        {
            modoJefeStart();
            ContadorPiso = 0;
        }

        if (GeneradorEnemigosGo == true)
        {
            modoDeJuego = 1;
            GeneradorEnemigosGo = false;
        }

        if (modoJefe == false)
        {

            // Moving left past tile 1: the rightmost tile is destroyed, the others move one place
            // right in the array, and a new tile is built Foregrounddistance to the left of the
            // old tile 0, at its height. Example: tiles at 0, 10, 20, 30 with distance 10 and the
            // player at 9 become -10, 0, 10, 20.
            if (player.transform.position.x < Foregrounds[1].transform.position.x)
            {
                Destroy(Foregrounds[3]);
                Foregrounds[3] = Foregrounds[2];
                Foregrounds[2] = Foregrounds[1];
                Foregrounds[1] = Foregrounds[0];
                Foregrounds[0] = Instantiate(BaseForegrounds, new Vector3(Foregrounds[1].transform.position.x - Foregrounddistance, Foregrounds[1].transform.position.y, 0), Quaternion.identity);
                Foregrounds[0].transform.parent = this.gameObject.transform;

                // A leftward shift lowers FGObjectCreate, so the next right shift does not reach
                // 8.
                if (FGObjects.Length > 0)
                    FGObjectCreate--;

            }
            // Moving right past tile 2 mirrors the left case: tiles at 0, 10, 20, 30 with the
            // player at 21 become 10, 20, 30, 40.
            if (player.transform.position.x > Foregrounds[2].transform.position.x)
            {


                Destroy(Foregrounds[0]);

                Foregrounds[0] = Foregrounds[1];
                Foregrounds[1] = Foregrounds[2];
                Foregrounds[2] = Foregrounds[3];
                Foregrounds[3] = Instantiate(BaseForegrounds, new Vector3(Foregrounds[2].transform.position.x + Foregrounddistance, Foregrounds[2].transform.position.y, 0), Quaternion.identity);
                Foregrounds[3].transform.parent = this.gameObject.transform;

                // Counts a shift whose new right tile lies beyond the camera's right bound.
                // Starting from 1 as set in Start, the first such shift gives 2 and moves the
                // bound to the new tile. The second gives 3 and leaves the bound where it is, so
                // later shifts keep counting but the camera stops there.
                if (camera.GetComponent<CameraFollow>().maxXAndY.x < Foregrounds[3].transform.position.x)
                {
                    ContadorPiso++;
                }

                if (ContadorPiso < 3)
                {
                    camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[3].transform.position.x;
                    ultimox = Foregrounds[3].transform.position.x;
                }


                if (FGObjects.Length > 0)
                {
                    FGObjectCreate++;

                    // Reached only by a right shift from the rest value of 7. The window moves
                    // down one slot before a roll decides whether slot 7 gets a new decoration.
                    if (FGObjectCreate == 8)
                    {
                        if (FGObjectsInGame[0] != null)
                        {
                            Destroy(FGObjectsInGame[0]);
                        }
                        for (int i = 0; i < 7; i++)
                            FGObjectsInGame[i] = FGObjectsInGame[i + 1];

                        // Random.Range with floats includes both ends, so r < 4.2 creates a
                        // decoration on about 42% of attempts.
                        float r = UnityEngine.Random.Range(0f, 10f);
                        if (r < 4.2f)
                        {
                            int cualobj = UnityEngine.Random.Range(0, FGObjects.Length);
                            // The decoration sits at the new right tile's x, at the prefab's own
                            // height and z 0.
                            FGObjectsInGame[7] = Instantiate(FGObjects[cualobj], new Vector3(Foregrounds[3].transform.position.x, FGObjects[cualobj].transform.position.y, 0), Quaternion.identity);
                            if (!fondo)
                                FGObjectsInGame[7].transform.parent = Backgroundsfather.transform;
                            else
                                FGObjectsInGame[7].transform.parent = this.gameObject.transform;


                        }
                        // Returns the counter to its rest value of 7, whether or not a decoration
                        // was made.
                        FGObjectCreate--;
                    }

                }

            }

            // Same recycling as the foreground, using Backgrounddistance and Backgroundsfather as
            // parent. It does not touch the camera, ContadorPiso or decorations.
            if (fondo)
            {
                if (player.transform.position.x < Backgrounds[1].transform.position.x)
                {
                    Destroy(Backgrounds[3]);
                    Backgrounds[3] = Backgrounds[2];
                    Backgrounds[2] = Backgrounds[1];
                    Backgrounds[1] = Backgrounds[0];
                    Backgrounds[0] = Instantiate(BaseBackground, new Vector3(Backgrounds[1].transform.position.x - Backgrounddistance, Backgrounds[1].transform.position.y, 0), Quaternion.identity);
                    Backgrounds[0].transform.parent = Backgroundsfather.transform;
                }
                if (player.transform.position.x > Backgrounds[2].transform.position.x)
                {
                    Destroy(Backgrounds[0]);
                    Backgrounds[0] = Backgrounds[1];
                    Backgrounds[1] = Backgrounds[2];
                    Backgrounds[2] = Backgrounds[3];
                    Backgrounds[3] = Instantiate(BaseBackground, new Vector3(Backgrounds[2].transform.position.x + Backgrounddistance, Backgrounds[2].transform.position.y, 0), Quaternion.identity);
                    Backgrounds[3].transform.parent = Backgroundsfather.transform;
                }
            }



            MaquinaDeEstados();
        }
        else
        {
            // In boss mode the tiles stay fixed, but waves keep running.
            MaquinaDeEstados();
        }
    }

    /// <summary>
    /// Locks the camera to the span between foreground tiles 1 and 2 and zeroes ContadorPiso. State
    /// 0 then waits for the next right shift, and the right bound can be extended on the next two
    /// shifts (counter 1 and 2) before it stops at 3.
    /// </summary>
    public void permitirAvazar()
    {
        camera.GetComponent<CameraFollow>().minXAndY.x = Foregrounds[1].transform.position.x;
        camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[2].transform.position.x;
        ContadorPiso = 0;
    }

    /// <summary>
    /// Centres a camera window of width 2 × LimiteHorizontallJefe on foreground tile 1. With the
    /// tile at 50 and a limit of 8 the bounds are 42 to 58. Setting modoJefe stops tile recycling
    /// in Update.
    /// </summary>
    public void modoJefeStart()
    {
        camera.GetComponent<CameraFollow>().maxXAndY.x = Foregrounds[1].transform.position.x + LimiteHorizontallJefe;
        camera.GetComponent<CameraFollow>().minXAndY.x = Foregrounds[1].transform.position.x - LimiteHorizontallJefe;
        modoJefe = true;
    }

    /// <summary>
    /// Advances the wave state by one step; Update calls it every frame in either mode.
    /// </summary>
    void MaquinaDeEstados()
    {
        switch (modoDeJuego)
        {
            case 0:
                if (ContadorPiso > 0)
                    modoDeJuego = 1;
                break;
            case 1:

                // Starts a new wave. The size comes from Random.Range(numMinEnemigos,
                // numMaxEnemigos) with the upper end excluded, and one of five enemy groups is
                // picked for the whole wave.
                if (numEnemigosEtapa == 0)
                {
                    numEnemigosEtapa = UnityEngine.Random.Range(numMinEnemigos, numMaxEnemigos);
                    Debug.Log("Case 1 Numero de Enemigos Etapa:" + numEnemigosEtapa);

                    // Random.Range(0, 5) gives 0 to 4, which maps to group starts 0, 3, 6, 9 and
                    // 12. A roll of 2, for example, gives 6, so this wave uses Enemigos 6, 7 and
                    // 8.
                    EnemyID = UnityEngine.Random.Range(0, 5);
                    switch (EnemyID)
                    {
                        case 1:
                            {
                                EnemyID = 3;
                                break;
                            }
                        case 2:
                            {
                                EnemyID = 6;
                                break;
                            }
                        case 3:
                            {
                                EnemyID = 9;
                                break;
                            }
                        case 4:
                            {
                                EnemyID = 12;
                                break;
                            }
                        default:
                            {
                                EnemyID = 0;
                                break;
                            }
                    }
                }

                if (contadorCreacion <= 0)
                {
                    // Picks one of the three prefabs in the group: with EnemyID 9, rand 0 to 2
                    // gives index 9, 10 or 11. The prefab's numeroEnemigo chooses the setup, and
                    // the index chooses the row.
                    int rand = UnityEngine.Random.Range(0, 3);
                    rand = rand + EnemyID;
                    CreacionEnemigo(Enemigos[rand].GetComponent<ControladorEnemigo>().numeroEnemigo, rand);
                    // Later enemies follow every 1.5 s. numEnemigosCreados is raised after the
                    // call, so CreacionEnemigo sees 0 only for the first enemy of a wave.
                    contadorCreacion = 1.5f;
                    numEnemigosCreados++;

                    Debug.Log("Enemigos Creados: " + numEnemigosCreados);
                }
                else
                {
                    contadorCreacion = contadorCreacion - Time.deltaTime;
                }

                // Once the rolled number of enemies exists, spawning stops and the machine waits
                // for their deaths.
                if (numEnemigosCreados == numEnemigosEtapa)
                {
                    modoDeJuego = 2;
                    Debug.Log("Pasamos a Modo de Juego 2");
                }

                break;
            case 2:
                // The wave is cleared when every spawned enemy has reported through MuerteEnemigo.
                if (numEnemigosCreados == numEnemigosDestruidos)
                {
                    // In boss mode without Restaurant, the next wave waits in state 0 for
                    // ContadorPiso to be positive. Because contadorCreacion is 0, its first enemy
                    // appears on the first spawning frame. With neither modoJefe nor Restaurant
                    // set, this branch changes nothing and the machine stays in state 2.
                    if (modoJefe && !Restaurant)
                    {
                        numEnemigosCreados = 0;
                        numEnemigosDestruidos = 0;
                        numEnemigosEtapa = 0;
                        contadorCreacion = 0;
                        modoDeJuego = 0;
                        // Wave sizes grow by one per cleared wave until numMaxEnemigos reaches
                        // numeroTotalEnemigos. Because the upper end is excluded, a wave then
                        // rolls at most numeroTotalEnemigos − 1 enemies.
                        if (numMaxEnemigos < numeroTotalEnemigos)
                        {
                            numMaxEnemigos++;
                            numMinEnemigos++;
                        }
                    }
                    else if (Restaurant)
                    {
                        // Restaurant mode skips state 0 and starts spawning the next wave at once.
                        numEnemigosCreados = 0;
                        numEnemigosDestruidos = 0;
                        numEnemigosEtapa = 0;
                        contadorCreacion = 0;
                        modoDeJuego = 1;
                        if (numMaxEnemigos < numeroTotalEnemigos)
                        {
                            numMaxEnemigos++;
                            numMinEnemigos++;
                        }
                    }
                }
                break;
        }

    }

    /// <summary>
    /// Called when an enemy dies, with its type (numeroEnemigo), its row in EnemigosEnJuego and its
    /// column. It lowers the row's live count and the wave's dead count; for types 0, 3, 9 and 14
    /// it first packs the row so columns stay contiguous from 0. Every call, whatever the type,
    /// adds one to the level's and the GameController's kill totals.
    /// </summary>
    public void MuerteEnemigo(int NumeroEnemigo, int EnemigoEnArreglo, int NumeroEnEscenario)
    {
        switch (NumeroEnemigo)
        {
            case 0:
            case 3:
                // Only types 0, 3, 9 and 14 keep their row compacted. With one alive the row is not
                // shifted, and the count drop alone frees its slot.
                if (NumDeEnemigos[EnemigoEnArreglo] > 1)
                {
                    // Columns 0 and 1 hold the two enemies created with comportamiento 0 and
                    // opposite directions; later columns hold comportamiento 1.
                    if (NumeroEnEscenario < 2)
                    {
                        // Column 0 died, so every enemy moves down one and its stored column is
                        // rewritten. With three or more alive, the enemy from column 2 becomes
                        // column 1, switches to comportamiento 0 and takes the direction opposite
                        // the new column 0.
                        if (NumeroEnEscenario == 0)
                        {
                            for (int i = 0; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().comportamiento = 0;
                        }
                        else
                        {
                            // Column 1 died: column 0 keeps its place, the rest move down from
                            // column 1, and the new column 1 is set against column 0 as above.
                            for (int i = 1; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<EnemigosIA>().comportamiento = 0;
                        }
                    }
                    else
                    {
                        // Column 2 or later: only the enemies after it move down, and the two
                        // leading enemies are untouched. Example: A, B, C, D in columns 0 to 3 and
                        // C dies. D moves to column 2 and is told so, the count drops to 3, and
                        // column 3 keeps its reference until CreacionEnemigo writes the next enemy
                        // there.
                        for (int i = NumeroEnEscenario; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                        {
                            EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                            EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                        }
                    }


                }
                // The count drops after the shift, because the loops above use the old count as
                // their bound.
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            // Types without packing only decrement the counts. Their rows are not shifted, and the
            // next CreacionEnemigo writes at the column equal to the new count.
            case 1:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 2:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 4:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 5:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 6:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 7:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 8:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            // Same packing as types 0 and 3, reading and setting direction and behaviour through
            // Suit_Purple_IA.
            case 9:
                if (NumDeEnemigos[EnemigoEnArreglo] > 1)
                {
                    if (NumeroEnEscenario < 2)
                    {
                        if (NumeroEnEscenario == 0)
                        {
                            for (int i = 0; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().comportamiento = 0;
                        }
                        else
                        {
                            for (int i = 1; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Suit_Purple_IA>().comportamiento = 0;
                        }
                    }
                    else
                    {
                        for (int i = NumeroEnEscenario; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                        {
                            EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                            EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                        }
                    }


                }
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 10:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 11:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 12:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            case 13:
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
            // Same packing again, through Soldier_Knife_IA.
            case 14:
                if (NumDeEnemigos[EnemigoEnArreglo] > 1)
                {
                    if (NumeroEnEscenario < 2)
                    {
                        if (NumeroEnEscenario == 0)
                        {
                            for (int i = 0; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
                        }
                        else
                        {
                            for (int i = 1; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                            {
                                EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                                EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                            }
                            if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion == 1)
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 2;
                            else
                                EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().direccion = 1;
                            EnemigosEnJuego[EnemigoEnArreglo, 1].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
                        }
                    }
                    else
                    {
                        for (int i = NumeroEnEscenario; i < (NumDeEnemigos[EnemigoEnArreglo] - 1); i++)
                        {
                            EnemigosEnJuego[EnemigoEnArreglo, i] = EnemigosEnJuego[EnemigoEnArreglo, i + 1];
                            EnemigosEnJuego[EnemigoEnArreglo, i].GetComponent<ControladorEnemigo>().NumeroEnEscenario = i;
                        }
                    }
                }
                NumDeEnemigos[EnemigoEnArreglo] -= 1;
                numEnemigosDestruidos++;
                break;
        }
        // A type outside 0 to 14 matches no case, so only these totals change for it.
        muertesTotales++;
        TotalControl.GetComponent<GameController>().SumarMuerteTotal();
    }

    /// <summary>
    /// Clones Enemigos[EnemigoEnArreglo] at a spawner, parents it to this object and stores it at
    /// column NumDeEnemigos[EnemigoEnArreglo] of its row. Each enemy gets this object as
    /// controlador on ControladorEnemigo and on its type's AI component, plus its row, its column
    /// and the vertical limits. The prefab must carry the component named in its case. The live
    /// count is raised last because every line before it uses that count as the new column.
    /// </summary>
    void CreacionEnemigo(int NumeroEnemigo, int EnemigoEnArreglo)
    {
        switch (NumeroEnemigo)
        {
            case 0:
                // The first enemy of a wave comes from spawners 0 to 2, since Random.Range(0, 3)
                // excludes 3; later ones come from any spawner.
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                // Only the first two enemies in a row get comportamiento 0 with a direction; the
                // rest get comportamiento 1.
                if (NumDeEnemigos[EnemigoEnArreglo] < 2)
                {
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().comportamiento = 0;
                    // direccion 1 means the enemy spawned to the right of the player, 2 means left
                    // or level. Spawning at x 15 with the player at 10 gives 1.
                    int direccion;
                    if (EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.position.x > player.transform.position.x)
                        direccion = 1;
                    else
                        direccion = 2;

                    // Column 0 takes its own side. Column 1 takes the opposite of column 0's
                    // direction regardless of its position, so with column 0 at 1, column 1 gets
                    // 2.
                    if (NumDeEnemigos[EnemigoEnArreglo] < 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = direccion;
                    else if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<EnemigosIA>().direccion == 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = 2;
                    else
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().direccion = 1;
                }
                else
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<EnemigosIA>().comportamiento = 1;

                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            // Types 1, 2, 4 to 8 and 10 to 13 are set up alike: same spawn, links and limits,
            // comportamiento 2 and no direction.
            case 1:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Green_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 2:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Pandillero_Molotov_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 3:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                // Type 3 repeats the type 0 setup, through Zombie_Orange_IA.
                if (NumDeEnemigos[EnemigoEnArreglo] < 2)
                {
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().comportamiento = 0;
                    int direccion;
                    if (EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.position.x > player.transform.position.x)
                        direccion = 1;
                    else
                        direccion = 2;

                    if (NumDeEnemigos[EnemigoEnArreglo] < 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = direccion;
                    else if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Zombie_Orange_IA>().direccion == 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = 2;
                    else
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().direccion = 1;
                }
                else
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Orange_IA>().comportamiento = 1;

                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 4:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Green_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 5:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Zombie_Cleaner_Prefab>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;


            case 6:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Black_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 7:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_White_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 8:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Ninja_Red_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 9:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                // Type 9 repeats the type 0 setup, through Suit_Purple_IA.
                if (NumDeEnemigos[EnemigoEnArreglo] < 2)
                {
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().comportamiento = 0;
                    int direccion;
                    if (EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.position.x > player.transform.position.x)
                        direccion = 1;
                    else
                        direccion = 2;

                    if (NumDeEnemigos[EnemigoEnArreglo] < 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = direccion;
                    else if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Suit_Purple_IA>().direccion == 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = 2;
                    else
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().direccion = 1;
                }
                else
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Purple_IA>().comportamiento = 1;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 10:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Yellow_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 11:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Suit_Black_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 12:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Fight_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 13:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Gun_IA>().comportamiento = 2;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;

            case 14:
                if (numEnemigosCreados == 0)
                    SpawnerPorSalir = UnityEngine.Random.Range(0, 3);
                else
                    SpawnerPorSalir = UnityEngine.Random.Range(0, EnemySpawner.Length);

                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]] = Instantiate(Enemigos[EnemigoEnArreglo], new Vector3(EnemySpawner[SpawnerPorSalir].transform.position.x, EnemySpawner[SpawnerPorSalir].transform.position.y, 0), Quaternion.identity);
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.parent = gameObject.transform;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().controlador = this.gameObject;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().NumeroEnEscenario = NumDeEnemigos[EnemigoEnArreglo];
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<ControladorEnemigo>().numeroEnArreglo = EnemigoEnArreglo;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().limiteInferiorEscenario = limiteInferiorEscenario;
                EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().limiteSuperiorEscenario = limiteSuperiorEscenario;
                // Type 14 repeats the type 0 setup, through Soldier_Knife_IA.
                if (NumDeEnemigos[EnemigoEnArreglo] < 2)
                {
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().comportamiento = 0;
                    int direccion;
                    if (EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].transform.position.x > player.transform.position.x)
                        direccion = 1;
                    else
                        direccion = 2;

                    if (NumDeEnemigos[EnemigoEnArreglo] < 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = direccion;
                    else if (EnemigosEnJuego[EnemigoEnArreglo, 0].GetComponent<Soldier_Knife_IA>().direccion == 1)
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = 2;
                    else
                        EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().direccion = 1;
                }
                else
                    EnemigosEnJuego[EnemigoEnArreglo, NumDeEnemigos[EnemigoEnArreglo]].GetComponent<Soldier_Knife_IA>().comportamiento = 1;
                NumDeEnemigos[EnemigoEnArreglo] += 1;
                break;
        }
    }


    /// <summary>
    /// Toggles pause. Setting Time.timeScale to 0 freezes every Time.deltaTime timer here,
    /// including spawning, combo fading and play time. On resume, the special button is shown only
    /// when PlayerControl.energy equals Originalenergy, so the player must carry PlayerControl as
    /// well as PlayerControlSur.
    /// </summary>
    public void Pausa(String algo)
    {
        if (pause == false)
        {
            pause = true;
            Time.timeScale = 0;
            BotonesDerecho.SetActive(false);
            Joystick.SetActive(false);
            PausaMenu.SetActive(true);
            SuperBoton.SetActive(false);
        }
        else
        {
            pause = false;
            Time.timeScale = 1;
            BotonesDerecho.SetActive(true);
            SuperBoton.SetActive(player.GetComponent<PlayerControl>().energy == player.GetComponent<PlayerControl>().Originalenergy);
            Joystick.SetActive(true);
            PausaMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle as Pausa without an argument; both share the pause flag.
    /// </summary>
    public void Pausando()
    {
        if (pause == false)
        {
            pause = true;
            Time.timeScale = 0;
            BotonesDerecho.SetActive(false);
            Joystick.SetActive(false);
            PausaMenu.SetActive(true);
            SuperBoton.SetActive(false);
        }
        else
        {
            pause = false;
            Time.timeScale = 1;
            BotonesDerecho.SetActive(true);
            SuperBoton.SetActive(player.GetComponent<PlayerControl>().energy == player.GetComponent<PlayerControl>().Originalenergy);
            Joystick.SetActive(true);
            PausaMenu.SetActive(false);
        }
    }

    /// <summary>
    /// Time.timeScale is global, so it is set back to 1 before leaving, in case the menu was opened
    /// from a paused game.
    /// </summary>
    public void RegresarMenuPrincipal()
    {
        Time.timeScale = 1;
        TotalControl.GetComponent<GameController>().ReturnMainMenu();
    }

    /// <summary>
    /// Returns the wave state: 0, 1 or 2.
    /// </summary>
    public int GetMododeJuego()
    {
        return modoDeJuego;
    }


    /// <summary>
    /// Registers a hit for the next Update. Zeroing both timers keeps a combo that is still on
    /// screen or fading alive.
    /// </summary>
    public void ContadorIncrementar()
    {
        IncrCont = true;
        HitTime = 0;
        FadeTime = 0;
    }

    /// <summary>
    /// Ends the combo at once and hides the HUD; comboTotal keeps the best value reached so far.
    /// </summary>
    public void DamageContadorReset()
    {
        Hit.CrossFadeAlpha(0.0f, 0.001f, true);
        NumberC.CrossFadeAlpha(0.0f, 0.001f, true);
        Splat.CrossFadeAlpha(0.0f, 0.001f, true);
        sumar = 0;
        Hit.text = "HIT";
        FadeTime = 0;
    }

    public void ActivateSBoton()
    {
        SuperBoton.SetActive(true);
    }

    public void DeactivateSBoton()
    {
        SuperBoton.SetActive(false);
    }

    /// <summary>
    /// Detaches the player and disables PlayerControlSur before the GameController changes level. A
    /// following level's Start re-parents and re-enables the player when it finds it by tag.
    /// </summary>
    public void nextLevel()
    {
        player.transform.parent = null;
        player.GetComponent<PlayerControlSur>().enabled = false;
        TotalControl.GetComponent<GameController>().ChangeLevel();
    }

    public int ReturnMaximoCombo()
    {
        return comboTotal;
    }

    public int ReturnMaximoMuertes()
    {
        return muertesTotales;
    }

    public void ReducirVida()
    {
        TotalControl.GetComponent<GameController>().RestLife();
    }

    /// <summary>
    /// Returns LevelScore, which excludes the time bonus until GetFinalScore runs.
    /// </summary>
    public int ReturnScore()
    {
        return LevelScore;
    }

    /// <summary>
    /// Each coin adds one point to LevelScore.
    /// </summary>
    public void controllCoins()
    {
        LevelScore++;
    }

    /// <summary>
    /// Adds a time bonus of 100000 divided by whole seconds of play, then reports the level score.
    /// Example: 250.7 s truncates to 250 and adds 400. At least one second of play is required, or
    /// the integer divisor is 0 and the division throws. Each call adds the bonus again.
    /// </summary>
    public void GetFinalScore()
    {
        LevelScore += 100000 / (int)tiempoTotalDeJuego;
        TotalControl.GetComponent<GameController>().GetFinalLevelScore(IdDeEscenario, LevelScore);
    }
}
