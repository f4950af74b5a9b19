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
        Debug.Log("> Login pressed: signed in " + Total().checkifLogin() + ", login button shown " + (GameObject.Find("LogIn") != null));
        Scenes.Press("Achievements");
        Scenes.Press("Leaderboards");

        Scenes.Press("Play");
        Show("Character select", menu);
        Scenes.Press("PickCharlie");
        Show("Charlie", menu);
        Debug.Log("  continue enabled: " + GameObject.Find("Continue").GetComponent<BoxCollider2D>().enabled);
        Scenes.Press("NewGame");
        Debug.Log("> New story for Charlie: scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex + " loaded");
    }

    static GameController Total() => GameObject.FindGameObjectWithTag("TotalController").GetComponent<GameController>();

    static void Show(string step, GameObject menu) => Debug.Log("> " + step + ": " + Scenes.Shown(menu));
}
