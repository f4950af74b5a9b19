/*
 * Plays the game through its menu and first street level as a player would, and prints what each
 * step shows. Buttons are pressed through Scenes.Press, and Show lists MenuControl's shown
 * children with Scenes.Shown. In the level, input is set on the host's Input, and Watch advances
 * the engine in 0.02 s frames, logging a summary only when it changes.
 */
using UnityEngine;

/// <summary>
/// The start: loads the main menu and plays it as a player would, printing what each step shows.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A new player: no saved progress.
        PlayerPrefs.DeleteAll();
        Scenes.Start();
        GameObject menu = GameObject.Find("MenuControl");
        Show("Splash", menu);

        Scenes.Press("TapToStart");
        Show("Main menu", menu);

        Scenes.Press("Store");
        Show("Store", menu);
        Debug.Log("  price label: " + GameObject.Find("Price130Coins").GetComponent<UnityEngine.UI.Text>().text);
        Scenes.Press("Compra130Coins");
        Debug.Log("  bought 130 coins: the store answered unpaid; coins " + PlayerPrefs.GetInt("Monedas") + ", lives " + Total().GetLife());
        Scenes.Press("StoreBack");

        Debug.Log("> Signed in: " + Total().checkifLogin());
        Scenes.Press("LogIn");
        // GameObject.Find returns only active objects, so false here means the login button is
        // hidden.
        Debug.Log("> Login pressed: signed in " + Total().checkifLogin() + ", login button shown " + (GameObject.Find("LogIn") != null));
        Scenes.Press("Achievements");
        Scenes.Press("Leaderboards");

        Scenes.Press("Play");
        Show("Character select", menu);
        Scenes.Press("PickCharlie");
        Show("Charlie", menu);
        // Press ignores a button whose collider is off, so false here means Continue cannot be
        // pressed.
        Debug.Log("  continue enabled: " + GameObject.Find("Continue").GetComponent<BoxCollider2D>().enabled);
        Scenes.Press("NewGame");
        Debug.Log("> New story for Charlie: scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + " loaded");

        PlayStreetLevel();
    }

    /// <summary>Charlie's first street level: the taunt, a walk right, then punching whoever comes near.</summary>
    static void PlayStreetLevel()
    {
        ControlNivel level = GameObject.FindGameObjectWithTag("LevelController").GetComponent<ControlNivel>();
        Watch watch = new Watch(level);
        // Two seconds, about a hundred frames, outlasts the 1.5 s taunt clip, whose event calls
        // IniciarJuego on the level controller.
        watch.Run(2f);
        Debug.Log("> The taunt is over: controls " + (GameObject.Find("PunchButton") != null ? "shown" : "hidden"));
        Input.SetAxis("Horizontal", 1);
        watch.Run(2f);
        Input.SetAxis("Horizontal", 0);
        // At most 40 rounds of about half a second each; the Unity bool check on level ends the
        // loop once the controller is destroyed.
        for (int i = 0; i < 40 && level; i++)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            {
                Vector3 d = enemy.transform.position - player.transform.position;
                // An enemy is in reach within 2.2 across and 0.25 in depth, on the side the player
                // faces: d = (1.5, 0.1) punches when facing right, d = (-1.5, 0.1) does not.
                if (Mathf.Abs(d.x) < 2.2f && Mathf.Abs(d.y) < 0.25f && (d.x > 0) == player.GetComponent<PlayerControl>().facingRight)
                {
                    Input.SetButton("Punch", true);
                    // Held for one 0.02 s frame, so a single punch; the break keeps it to one per
                    // round.
                    watch.Run(0.02f);
                    Input.SetButton("Punch", false);
                    break;
                }
            }
            watch.Run(0.5f);
        }
    }

    /// <summary>Prints the wave, combo, score and lives whenever they change.</summary>
    class Watch
    {
        readonly ControlNivel level;
        string last = "";

        public Watch(ControlNivel level) => this.level = level;

        public void Run(float seconds)
        {
            for (float t = 0; t < seconds && level; t += 0.02f)
            {
                Engine.Step();
                // The step may destroy the controller, so it is checked again before its labels
                // are read.
                if (!level)
                {
                    return;
                }
                PlayerControl player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
                string now = "wave state " + level.GetMododeJuego() + ", enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length +
                    ", combo " + (level.NumberC.text == "" ? "0" : level.NumberC.text) + " " + level.Hit.text + ", score " + level.ReturnScore() +
                    ", life " + player.life + ", lives " + Total().GetLife();
                if (now != last)
                {
                    Debug.Log(string.Format("  {0,6:F2}s {1}", Time.time, now));
                    last = now;
                }
            }
        }
    }

    static GameController Total() => GameObject.FindGameObjectWithTag("TotalController").GetComponent<GameController>();

    static void Show(string step, GameObject menu) => Debug.Log("> " + step + ": " + Scenes.Shown(menu));
}
