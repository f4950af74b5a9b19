/*
 * Drives the menu scene through its buttons and through Total, checking which panels show, banner
 * and store output, saved progress, achievements, leaderboards and lives. Most tests press named
 * buttons in turn and step the engine whenever a scene load must take effect before the next
 * assertion. Progress lives in PlayerPrefs and Total, so the continue and level select tests first
 * play levels, return to the menu and only then navigate to read that state back. Store and reward
 * video results are switched with SetForTest before the presses they should affect.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuNavigation()
    {
        // At start the title panel and logo show and the main menu is hidden; the tap swaps them
        // and sets startedMainMenu.
        Assert.True(Shown("menu") && Shown("Logo") && !Shown("MainMenu"));
        Scenes.Press("TapToStart");
        Assert.True(Shown("MainMenu") && !Shown("menu") && !Shown("Logo"));
        Assert.True(Total.startedMainMenu);

        // Credits open only from Options, so the two back presses unwind in reverse order before
        // Upgrades can be pressed from the main menu.
        Scenes.Press("Options");
        Scenes.Press("Credits");
        Assert.True(Shown("Credits") && !Shown("Opciones"));
        Scenes.Press("CreditsBack");
        Scenes.Press("OptionsBack");
        Scenes.Press("Upgrades");
        Assert.True(Shown("Mejoras") && !Shown("MainMenu"));
        Scenes.Press("UpgradesBack");
        Scenes.Press("Play");
        Assert.True(Shown("EligePersonaje") && !Shown("MainMenu"));
    }

    [Fact]
    public void TheMenuRequestsABannerAndLoadingALevelRemovesIt()
    {
        // A banner is requested on each entry to the menu, both at start and after returning from
        // a level, and loading a level removes it; the text is matched against the output printed
        // while each call runs.
        Assert.Contains("Banner failed to load", Printed(Scenes.Start));
        Assert.Contains("Banner removed", Printed(() => Play(Scenes.AlexiaStart, 0)));
        Assert.Contains("Banner failed to load", Printed(() => Level.RegresarMenuPrincipal()));
    }

    [Fact]
    public void ContinueOpensOnceTheCharactersStoryStarted()
    {
        Scenes.Press("TapToStart");
        Scenes.Press("Play");
        Scenes.Press("PickCharlie");
        // Press returns false because Charlie has no started story yet, so Continue cannot act;
        // NewGame starts one at CharlieStart.
        Assert.False(Scenes.Press("Continue"));
        Scenes.Press("NewGame");
        Assert.Equal(Scenes.CharlieStart, ActiveScene);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));

        // ReturnMainMenu only takes effect after the Step; then the player is gone and exactly one
        // TotalController object remains, not a second one from the reloaded scene.
        Total.ReturnMainMenu();
        Engine.Step();
        Assert.Equal(Scenes.Menu, ActiveScene);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.Single(GameObject.FindGameObjectsWithTag("TotalController"));
        // Back from a level the menu opens on the character select.
        Assert.True(Shown("EligePersonaje") && !Shown("menu"));
        Scenes.Press("PickCharlie");
        // Now that NewGame has started Charlie's story, Continue accepts the press and loads the
        // saved level.
        Assert.True(Scenes.Press("Continue"));
        Assert.Equal(Scenes.CharlieStart, ActiveScene);
    }

    [Fact]
    public void ContinuingIntoTheMotorcycleLevelRidesTheBike()
    {
        // Charlie plays from CharlieStart and advances one level before returning, so the saved
        // level is CharlieStart + 1, the motorcycle level.
        Total.SetPlayerSelc(1);
        Total.SelectLevel(Scenes.CharlieStart);
        Engine.Step();
        Total.ChangeLevel();
        Engine.Step();
        Total.ReturnMainMenu();
        Engine.Step();

        Scenes.Press("TapToStart");
        Scenes.Press("Play");
        Scenes.Press("PickCharlie");
        Scenes.Press("Continue");
        Engine.Step();
        Assert.Equal(Scenes.CharlieStart + 1, ActiveScene);
        Assert.NotNull(Player.GetComponent<PlayerMotorcycleControl>());
    }

    [Fact]
    public void LevelSelectEntriesOpenFromProgress()
    {
        Total.SetPlayerSelc(1);
        Total.SelectLevel(Scenes.CharlieStart);
        Engine.Step();
        // Two ChangeLevel calls from CharlieStart land on IniciosCharlie[1], so the level select
        // opens entries 0 and 1 but not 2; Alexia, never played, only has entry 0.
        for (int i = 0; i < 2; i++)
        {
            Total.ChangeLevel();
            Engine.Step();
        }
        Assert.Equal(MenuScene.IniciosCharlie[1], ActiveScene);
        Total.ReturnMainMenu();
        Engine.Step();

        Scenes.Press("TapToStart");
        Scenes.Press("Play");
        Scenes.Press("PickCharlie");
        Scenes.Press("LevelSelect");
        Assert.True(Shown("CharlieLevel0") && Shown("CharlieLevel1") && !Shown("CharlieLevel2"));
        Scenes.Press("LevelsBack");
        Scenes.Press("PlayBack");
        Scenes.Press("PickAlexia");
        Scenes.Press("LevelSelect");
        Assert.True(Shown("AlexiaLevel0") && !Shown("AlexiaLevel1"));
        Scenes.Press("AlexiaLevel0");
        Assert.Equal(MenuScene.IniciosAlexia[0], ActiveScene);
    }

    [Fact]
    public void PurchasesCreditOnlyWhenPaid()
    {
        Scenes.Press("TapToStart");
        Scenes.Press("Store");
        // Without Store.SetForTest(true) the purchases are not paid, so Monedas stays 0 and lives
        // stay at the starting 3.
        Scenes.Press("Compra130Coins");
        Scenes.Press("Compra4Hearts");
        Assert.Equal(0, PlayerPrefs.GetInt("Monedas"));
        Assert.Equal(3, Total.GetLife());

        Store.SetForTest(true);
        Scenes.Press("Compra130Coins");
        Scenes.Press("Compra4Hearts");
        // Once paid, 130 Monedas are credited and 4 hearts raise lives from 3 to 7.
        Assert.Equal(130, PlayerPrefs.GetInt("Monedas"));
        Assert.Equal(7, Total.GetLife());
    }

    [Fact]
    public void PriceLabelShowsTheStoresPriceOnly()
    {
        Scenes.Press("TapToStart");
        Scenes.Press("Store");
        // With no store price the label keeps its own text and the reward video button stays
        // hidden.
        Assert.Equal("130 coins", GameObject.Find("Price130Coins").GetComponent<Text>().text);
        Assert.False(Shown("RewardVideo"));

        // The coins130 price replaces the label only after Scenes.Start reruns the menu setup; the
        // ready reward video then grants one life, from 3 to 4.
        Store.SetForTest(false, "coins130", "$1.99");
        RewardVideo.SetForTest(true);
        Scenes.Start();
        Scenes.Press("TapToStart");
        Scenes.Press("Store");
        Assert.Equal("$1.99", GameObject.Find("Price130Coins").GetComponent<Text>().text);
        Scenes.Press("RewardVideo");
        Assert.Equal(4, Total.GetLife());
    }

    [Fact]
    public void LoginThenAchievementsAndLeaderboardsShow()
    {
        Scenes.Press("TapToStart");
        // Before login, pressing Achievements prints nothing about achievements.
        Assert.False(Total.checkifLogin());
        Assert.DoesNotContain("Achievements", Printed(() => Scenes.Press("Achievements")));

        Scenes.Press("LogIn");
        Assert.True(Total.checkifLogin());
        Assert.False(Shown("LogIn"));
        // After login a combo of 5 maps to ACHIEVEMENT_ID_5, and a score of 700 on level 1 goes to
        // LEADERBOARD_ID_2.
        Total.HitComboAchievement(5);
        Assert.Contains("ACHIEVEMENT_ID_5", Printed(() => Scenes.Press("Achievements")));
        Total.GetFinalLevelScore(1, 700);
        Assert.Contains("LEADERBOARD_ID_2 700", Printed(() => Scenes.Press("Leaderboards")));
    }

    [Fact]
    public void AchievementsReportedThroughGameController()
    {
        Total.IniciarSesion();
        Total.SetPlayerSelc(1);
        // After IniciarSesion, a combo of 20 reports ACHIEVEMENT_ID_7 alone; the 100th call to
        // SumarMuerteTotal, not the 99th, unlocks ACHIEVEMENT_ID_1; a level 0 score of 1500
        // unlocks ACHIEVEMENT_ID_12 and posts 1500 to LEADERBOARD_ID_1.
        Total.HitComboAchievement(20);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_7" }, PlayGames.achievements.Keys);

        for (int i = 0; i < 99; i++)
        {
            Total.SumarMuerteTotal();
        }
        Assert.False(PlayGames.achievements.ContainsKey("ACHIEVEMENT_ID_1"));
        Total.SumarMuerteTotal();
        Assert.True(PlayGames.achievements.ContainsKey("ACHIEVEMENT_ID_1"));

        Total.GetFinalLevelScore(0, 1500);
        Assert.True(PlayGames.achievements.ContainsKey("ACHIEVEMENT_ID_12"));
        Assert.Equal(1500, PlayGames.scores["LEADERBOARD_ID_1"]);
    }

    [Fact]
    public void BestScoreKeptOnlyWhenHigher()
    {
        // 300 then 200 keeps 300, 400 replaces it, and a level never scored reads 0.
        Total.GetFinalLevelScore(2, 300);
        Total.GetFinalLevelScore(2, 200);
        Assert.Equal(300, Total.GetHighScoreofLevel(2));
        Total.GetFinalLevelScore(2, 400);
        Assert.Equal(400, Total.GetHighScoreofLevel(2));
        Assert.Equal(0, Total.GetHighScoreofLevel(3));
    }

    [Fact]
    public void LivesCountDownToZero()
    {
        Assert.Equal(3, Total.GetLife());
        // Four RestLife calls from 3 lives end at 0, not -1, so the count stops at zero.
        for (int i = 0; i < 4; i++)
        {
            Total.RestLife();
        }
        Assert.Equal(0, Total.GetLife());
    }

    [Fact]
    public void RestartKeepsProgress()
    {
        Store.SetForTest(true);
        Total.Buy300Coins();
        Total.SetPlayerSelc(0);
        Total.SelectLevel(Scenes.AlexiaStart);
        Engine.Step();
        Total.RestLife();

        // Reload and Start read the saved state back: the story start and level for character 0,
        // the 300 Monedas and the lives left after one RestLife, 3 minus 1; startedMainMenu is not
        // kept and reads false again.
        PlayerPrefs.Reload();
        Scenes.Start();
        Assert.True(Total.GetStoryStart(0));
        Assert.False(Total.GetStoryStart(1));
        Assert.Equal(Scenes.AlexiaStart, Total.GetLeveltoPlay(0));
        Assert.Equal(300, PlayerPrefs.GetInt("Monedas"));
        Assert.Equal(2, Total.GetLife());
        Assert.False(Total.startedMainMenu);
    }
}
