/*
 * Starts a level with an intro taunt. Once the player object exists, it fires each enabled Taunt
 * trigger and disables PlayerControl. IniciarJuego later turns control back on and calls
 * CharlieIA.ActiveThings.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{
    private GameObject player;
    public bool Taunt1;
    public bool Taunt2;
    public bool Taunt3;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		// The player is kept after the first successful lookup, so this block runs once; until
		// then the tag search repeats every frame.
		if(player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
            if (player == null)
            {
                return;
            }
            if (Taunt1)
            {
                player.GetComponent<Animator>().SetTrigger("Taunt1");
            }

            if (Taunt2)
            {
                player.GetComponent<Animator>().SetTrigger("Taunt2");
            }

            if (Taunt3)
            {
                player.GetComponent<Animator>().SetTrigger("Taunt3");
            }
            player.GetComponent<PlayerControl>().enabled = false;
        }
	}

    /// <summary>
    /// Restores player control after the taunt.
    /// </summary>
    private void IniciarJuego()
    {
        player.GetComponent<CharlieIA>().ActiveThings();
        player.GetComponent<PlayerControl>().enabled = true;
        
    }
}
