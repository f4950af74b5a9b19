using UnityEngine;

/// <summary>
/// Leads the Rouge twins that point at it: sends them to attack in turn (a punch, state 1, or a
/// slash, state 2), lets the other attack while one is stuck in the wall, and when every twin is
/// dead reports the level's score and moves on once, as the other bosses do.
/// </summary>
public class TwinsControl : MonoBehaviour
{
    private float esperaEntreAtaques = 2f;

    private RougeControl[] gemelos = new RougeControl[2];
    private bool[] muerto = new bool[2];
    private bool[] atorado = new bool[2];
    private int atacante = -1;
    private int turno;
    private float espera;
    private float levantar;
    private GameObject levelController;

    void Start()
    {
        levelController = GameObject.FindGameObjectWithTag("LevelController");
        foreach (GameObject boss in GameObject.FindGameObjectsWithTag("BossRouge"))
        {
            RougeControl gemelo = boss.GetComponent<RougeControl>();
            if (gemelo.TwinControl == gameObject)
            {
                gemelos[gemelo.NumerodeGemelo] = gemelo;
            }
        }
    }

    void Update()
    {
        if (levantar > 0f)
        {
            levantar -= Time.deltaTime;
            if (levantar <= 0f)
            {
                levelController.GetComponent<ControlNivel>().nextLevel();
            }
            return;
        }
        if (Vivo(0) || Vivo(1))
        {
            if (atacante < 0)
            {
                espera += Time.deltaTime;
                if (espera > esperaEntreAtaques)
                {
                    Atacar();
                }
            }
        }
        else if (gemelos[0] != null || gemelos[1] != null)
        {
            levelController.GetComponent<ControlNivel>().GetFinalScore();
            levantar = Random.Range(7, 9);
            gemelos = new RougeControl[2];
        }
    }

    private bool Vivo(int n)
    {
        return gemelos[n] != null && !muerto[n];
    }

    private void Atacar()
    {
        for (int i = 0; i < 2; i++)
        {
            int n = (turno + i) % 2;
            if (Vivo(n) && !atorado[n] && gemelos[n].estadoRouge == 0)
            {
                gemelos[n].estadoRouge = Random.value < 0.5f ? 1 : 2;
                atacante = n;
                turno = 1 - n;
                espera = 0f;
                return;
            }
        }
    }

    public void GemeloAtorado(int n)
    {
        atorado[n] = true;
        Libre(n);
    }

    public void GemeloRegreso(int n)
    {
        atorado[n] = false;
        Libre(n);
    }

    public void TwinDeath(int n)
    {
        muerto[n] = true;
        Libre(n);
    }

    private void Libre(int n)
    {
        if (atacante == n)
        {
            atacante = -1;
            espera = 0f;
        }
    }
}
