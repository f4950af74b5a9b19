/*
 * Connects the game to Google Play Games and turns game events into achievement and leaderboard
 * reports. Start activates the Play Games platform and makes a first sign-in attempt; every other
 * method then goes through Unity's Social API, which that platform backs. The achievement methods
 * match exact counter values, level numbers or character numbers to achievement IDs and report
 * each at 100 percent, while PostingScoreLeaderboard picks a leaderboard by level number. Values
 * outside the matched cases are ignored without any report.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class Google_Play_Manager : MonoBehaviour {

    /// <summary>
    /// Found by tag in Start and used only by cases 17 and 18 of UnlockLevelAchivement, so Start
    /// must have run and an object tagged TotalController must exist before those cases are
    /// reached.
    /// </summary>
    GameObject TotalControl;

    // Use this for initialization
	void Start () {


        // A default configuration with no extra options, which has to be handed to
        // InitializeInstance before Activate so the platform starts with it.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        // Set unconditionally, so plugin log output is on in every run.
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        // Activate makes PlayGamesPlatform the implementation behind Social, which is why the rest
        // of the class can use Social.localUser, Social.ReportProgress and Social.ReportScore
        // rather than the plugin directly.
        PlayGamesPlatform.Activate();

        // First sign-in attempt with the silent flag set, so no sign-in screen is shown here;
        // SignIn makes the interactive attempt. SignInCallback ignores the result, so login state
        // is always read from Social.localUser.authenticated instead.
        PlayGamesPlatform.Instance.Authenticate(SignInCallback, true);
        // This lookup does not depend on the sign-in request above; it only has to be done before
        // UnlockLevelAchivement reaches case 17 or 18.
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Reads the signed-in state of Social's local user, which is the Play Games user once Start
    /// has called Activate.
    /// </summary>
    public bool returnlogin()
    {

        return Social.localUser.authenticated;
    }

    /// <summary>
    /// Reports death-count achievements only when deathnum equals 100, 500, 1000 or 5000 exactly,
    /// so 250 or 501 reports nothing. Each higher tier also re-reports every lower one: 1000
    /// reports ACHIEVEMENT_ID_1, _2 and _3, so a lower tier is still granted if its exact value was
    /// passed over.
    /// </summary>
    public void deathDesbloqueado(int deathnum)
    {
        if (deathnum == 100)
        {
            // A progress of 100.0f unlocks the achievement outright, and the empty callback leaves
            // the success flag unchecked, so this class does nothing either way.
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
            {
            }); 
        }
        else if (deathnum == 500)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
            {
            });

            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) =>
            {
            });
        }
        else if (deathnum == 1000)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
            {
            });

            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) =>
            {
            });
            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) =>
            {
            });

        }
        else if (deathnum == 5000)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
            {
            });

            Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0f, (bool success) =>
            {
            });
            Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0f, (bool success) =>
            {
            });

            Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0f, (bool success) =>
            {
            });
        }
    }

    /// <summary>
    /// Maps exact combo values to one achievement each: 5 to _5, 10 to _6, 20 to _7, 30 to _8, 40
    /// to _9 and 50 to _10. Unlike deathDesbloqueado, it does not re-report lower ones, so 15 or 60
    /// reports nothing.
    /// </summary>
    public void desbloqueandohitcombo(int desbAchieve)
    {
        if (desbAchieve == 5)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0f, (bool success) =>
            {
            });
        }

        // This chain starts anew after the separate check for 5, but the values are distinct, so
        // at most one branch runs for any input.
        if (desbAchieve == 10)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0f, (bool success) =>
            {
            });
        }

        else if (desbAchieve == 20)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0f, (bool success) =>
            {

            });
        }
        else if (desbAchieve == 30)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0f, (bool success) =>
            {

            });
        }
        else if (desbAchieve == 40)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_9", 100.0f, (bool success) =>
            {
            });
        }
        else if (desbAchieve == 50)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, (bool success) =>
            {
            });
        }
    }

   

    /// <summary>
    /// Opens the achievements screen only when signed in; otherwise it returns without any feedback
    /// to the caller.
    /// </summary>
    public void MostrarAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// Same sign-in guard as MostrarAchievements, for the leaderboard screen.
    /// </summary>
    public void MostrarLeaderboards()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }

    /// <summary>
    /// Receives the outcome of both Authenticate calls and discards it.
    /// </summary>
    void SignInCallback(bool success)
    {
    }

    /// <summary>
    /// Interactive sign-in, because the attempt in Start is silent. The result arrives through the
    /// callback, so returnlogin may still be false right after this returns.
    /// </summary>
    public void SignIn()
    {

        PlayGamesPlatform.Instance.Authenticate(SignInCallback);

    }

    /// <summary>
    /// Posts to the leaderboard for levelID, where level n uses LEADERBOARD_ID_(n+1), so levelID 3
    /// goes to LEADERBOARD_ID_4. Only levels 0 to 5 are matched, and any other levelID posts
    /// nothing.
    /// </summary>
    public void PostingScoreLeaderboard(int levelID, int ScoretoPost)
    {
        switch (levelID)
        {
            case 0:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_1", (bool success) =>
                {
                });
                break;

            case 1:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_2", (bool success) =>
                {
                });
                break;

            case 2:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_3", (bool success) =>
                {
                });
                break;

            case 3:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_4", (bool success) =>
                {
                });
                break;

            case 4:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_5", (bool success) =>
                {
                });
                break;

            case 5:
                Social.ReportScore(ScoretoPost, "LEADERBOARD_ID_6", (bool success) =>
                {
                });
                break;

        }
    }

    /// <summary>
    /// Reports the completion achievement for a level and character pair, and only CharID 0 and 1
    /// are matched. Levels 0 to 2 use ID 2·levelID+11 and the next ID, and levels 4 to 16 use
    /// 2·levelID+9 and the next. For example, level 5 with CharID 1 reports ACHIEVEMENT_ID_20, and
    /// levels outside 0 to 18 report nothing.
    /// </summary>
    public void UnlockLevelAchivement(int levelID, int CharID)
    {
        switch (levelID)
        {
            case 0:
                // In each level case, CharID 0 takes the odd-numbered achievement and CharID 1 the
                // even one after it.
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0f, (bool success) =>
                    {
                    });
                }
                break;
                
            case 1:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 2:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_16", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            // Level 3 reports nothing for either character, which is why the ID formula drops by
            // two from level 4 on.
            case 3:
                break;

            case 4:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_17", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_18", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 5:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_19", 100.0f, (bool success) =>
                    {
                        
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_20", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 6:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_21", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_22", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 7:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_23", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_24", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 8:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_25", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_26", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 9:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_27", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_28", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 10:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_29", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_30", 100.0f, (bool success) =>
                    {
                    });
                }
                break;



            case 11:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_31", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_32", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 12:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_33", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_34", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 13:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_35", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_36", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 14:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_37", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_38", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 15:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_39", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_40", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            case 16:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_41", 100.0f, (bool success) =>
                    {
                    });
                }
                else if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_42", 100.0f, (bool success) =>
                    {
                    });
                }
                break;

            // Level 17 is handled only for CharID 0, and level 18 only for CharID 1; the other
            // character reports nothing at these levels.
            case 17:
                if (CharID == 0)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_43", 100.0f, (bool success) =>
                    {
                    });
                    Social.ReportProgress("ACHIEVEMENT_ID_44", 100.0f, (bool success) =>
                    {
                    });
                    // Records index 0 on the GameController and then checks index 1, which case 18
                    // records. ACHIEVEMENT_ID_45 is reported by whichever of the two cases runs
                    // when consultFinishGame for the other index returns true.
                    TotalControl.GetComponent<GameController>().setFinishingGame(0);
                    if(TotalControl.GetComponent<GameController>().consultFinishGame(1) == true)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) =>
                        {
                        });
                    }
                }
                break;

            case 18:
                if (CharID == 1)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_46", 100.0f, (bool success) =>
                    {
                    });
                    Social.ReportProgress("ACHIEVEMENT_ID_47", 100.0f, (bool success) =>
                    {
                    });
                    // Mirror of case 17 with indices 0 and 1 swapped, so either final case can
                    // report ACHIEVEMENT_ID_45.
                    TotalControl.GetComponent<GameController>().setFinishingGame(1);
                    if (TotalControl.GetComponent<GameController>().consultFinishGame(0) == true)
                    {
                        Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) =>
                        {
                        });
                    }
                }
                break;
        }
    }
}
