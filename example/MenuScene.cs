/*
 * Builds the main menu: a TotalController carrying GameController and the play-services manager,
 * given both players, the death menu and each story's scene indices, and then a MenuControl whose
 * panels are child objects switched on or off. Every button comes from Scenes.Button with a
 * receiver, a message name and sometimes an argument, so moving between panels is left to
 * MenuControl's handlers.
 */
using UnityEngine;

/// <summary>
/// Scene 0, the main menu: the persistent TotalController (GameController, Google_Play_Manager and
/// the prefabs it hands out), and MenuControl with its panels, whose buttons are the project's
/// Collider_BroadCastMessage components.
/// </summary>
public static class MenuScene
{
    /// <summary>The level select opens the street level and the four boss levels of each story.</summary>
    public static readonly int[] IniciosAlexia = { Scenes.AlexiaStart, Scenes.AlexiaStart + 2, Scenes.AlexiaStart + 3, Scenes.AlexiaStart + 4, Scenes.AlexiaStart + 5 };
    /// <summary>
    /// Entry i of each array belongs to level-select button i: the story's start, then start + 2 to
    /// start + 5, skipping start + 1. GameController and MenuControl hold references to these same
    /// arrays.
    /// </summary>
    public static readonly int[] IniciosCharlie = { Scenes.CharlieStart, Scenes.CharlieStart + 2, Scenes.CharlieStart + 3, Scenes.CharlieStart + 4, Scenes.CharlieStart + 5 };

    public static void Build()
    {
        GameObject total = Scenes.Make("TotalController", null, "TotalController");
        GameController game = total.AddComponent<GameController>();
        total.AddComponent<Google_Play_Manager>();
        // The prefab holder hangs under TotalController, so the players and the death menu end up
        // as that object's children.
        Transform prefabs = Scenes.PrefabHolder(total.transform);
        // Entries 0 and 1 are the characters whose indices the PickAlexia and PickCharlie buttons
        // send.
        game.Jugadores = new[] { StreetLevel.Player(0, prefabs), StreetLevel.Player(1, prefabs) };
        game.MenuMuerte = DeathMenu(prefabs);
        game.IniciosAlexia = IniciosAlexia;
        game.IniciosCharlie = IniciosCharlie;
        // Each story's last level is start + 6, one past the last entry in the Inicios arrays.
        game.UltimoNivel = new[] { Scenes.AlexiaStart + 6, Scenes.CharlieStart + 6 };
        game.NivelSupervivencia = Scenes.Survival;

        GameObject menuObject = Scenes.Make("MenuControl");
        MenuControl menu = menuObject.AddComponent<MenuControl>();
        // The MenuControl object serves as the canvas: every panel is its child and every button
        // sends to it.
        Transform canvas = menuObject.transform;
        menu.IniciosAlexia = IniciosAlexia;
        menu.IniciosCharlie = IniciosCharlie;
        menu.BotonSound = Scenes.Make("BotonSound", Scenes.PrefabHolder(canvas));
        menu.BotonSound.AddComponent<AudioSource>();

        menu.menu = Panel("menu", canvas, true);
        Scenes.Button("TapToStart", menu.menu.transform, menuObject, "menuPrincipal");
        menu.Logo = Panel("Logo", canvas, true);

        menu.MainMenu = Panel("MainMenu", canvas, false);
        Transform main = menu.MainMenu.transform;
        Scenes.Button("Play", main, menuObject, "CSelection");
        Scenes.Button("Store", main, menuObject, "HeartsSubMenu");
        Scenes.Button("Options", main, menuObject, "OpcionesMenu");
        Scenes.Button("Upgrades", main, menuObject, "UpgradesMenu");
        Scenes.Button("Achievements", main, menuObject, "ShowAchievements");
        Scenes.Button("Leaderboards", main, menuObject, "ShowLeaderboards");
        Scenes.Button("Quit", main, menuObject, "ReturnQuitApp");
        menu.LogInButton = Scenes.Button("LogIn", main, menuObject, "startLogin");

        menu.EligePersonaje = Panel("EligePersonaje", canvas, false);
        Scenes.Button("PickAlexia", menu.EligePersonaje.transform, menuObject, "CargarOpcionJugar", 0);
        Scenes.Button("PickCharlie", menu.EligePersonaje.transform, menuObject, "CargarOpcionJugar", 1);
        Scenes.Button("CharactersBack", menu.EligePersonaje.transform, menuObject, "ReturnCSelection");

        menu.opcionParaJugar = Panel("opcionParaJugar", canvas, false);
        Transform play = menu.opcionParaJugar.transform;
        Scenes.Button("NewGame", play, menuObject, "IniciarNuevoJuego");
        menu.continuarOpcion = Scenes.Button("Continue", play, menuObject, "continuarHistoria");
        Scenes.Button("LevelSelect", play, menuObject, "CargarNivel");
        Scenes.Button("Survival", play, menuObject, "SurvivalStart");
        Scenes.Button("PlayBack", play, menuObject, "ReturnCargarOpcionJugar");

        menu.EligeNivel = Panel("EligeNivel", canvas, false);
        // CheckLevelToOn gets five buttons per story, each sending NivelparaIr with a scene index;
        // for example, AlexiaLevel2 sends AlexiaStart + 3.
        CheckLevelToOn levels = menu.EligeNivel.AddComponent<CheckLevelToOn>();
        menu.NumerosAlexia = Panel("NumerosAlexia", menu.EligeNivel.transform, false);
        menu.NumerosCharlie = Panel("NumerosCharlie", menu.EligeNivel.transform, false);
        levels.LevelsAlexia = new GameObject[5];
        levels.LevelsCharlie = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            levels.LevelsAlexia[i] = Scenes.Button("AlexiaLevel" + i, menu.NumerosAlexia.transform, menuObject, "NivelparaIr", IniciosAlexia[i]);
            levels.LevelsCharlie[i] = Scenes.Button("CharlieLevel" + i, menu.NumerosCharlie.transform, menuObject, "NivelparaIr", IniciosCharlie[i]);
        }
        Scenes.Button("LevelsBack", menu.EligeNivel.transform, menuObject, "ReturnCargarNivel");

        menu.SubTienda = Panel("SubTienda", canvas, false);
        Transform store = menu.SubTienda.transform;
        string[] purchases = { "Compra130Coins", "Compra300Coins", "Compra750Coins", "Compra1900Coins", "Compra4Hearts", "Compra9Hearts", "Compra21Hearts", "Compra48Hearts" };
        // Each store button is named after the message it sends, so these strings must match
        // MenuControl's purchase handlers.
        foreach (string purchase in purchases)
        {
            Scenes.Button(purchase, store, menuObject, purchase);
        }
        // The one price label made here starts with the fixed text "130 coins" and carries the key
        // "coins130".
        Scenes.Label("Price130Coins", store, "130 coins").gameObject.AddComponent<CheckPriceTag>().purchaseData = "coins130";
        menu.ChartboostButton = Scenes.Button("RewardVideo", store, menuObject, "ShowRecompensaVideo");
        Scenes.Button("StoreBack", store, menuObject, "ReturnHeartsSubMenu");

        menu.Opciones = Panel("Opciones", canvas, false);
        Scenes.Button("Credits", menu.Opciones.transform, menuObject, "CreditsMenu");
        Scenes.Button("OptionsBack", menu.Opciones.transform, menuObject, "ReturnOpcionesMenu");
        menu.Credits = Panel("Credits", canvas, false);
        Scenes.Button("CreditsBack", menu.Credits.transform, menuObject, "ReturnCreditsMenu");
        menu.Mejoras = Panel("Mejoras", canvas, false);
        Scenes.Button("UpgradesBack", menu.Mejoras.transform, menuObject, "ReturnUpgradesMenu");
    }

    static GameObject Panel(string name, Transform parent, bool shown)
    {
        GameObject panel = Scenes.Make(name, parent);
        // A panel's shown flag sets whether it starts active; only menu and Logo start shown.
        panel.SetActive(shown);
        return panel;
    }

    /// <summary>The panel GameController puts up when the player dies with no lives left; it sets its listener.</summary>
    static GameObject DeathMenu(Transform prefabs)
    {
        GameObject panel = Scenes.Make("MenuMuerte", prefabs);
        Scenes.Button("DeathMenuToMain", panel.transform, null, "RegresarMenuPrincipal");
        return panel;
    }
}
