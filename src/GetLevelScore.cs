/*
 * Shows the stored high score for the current level once, at start. It reads IdDeEscenario from
 * the LevelController's ControlNivel and asks the TotalController's GameController for that
 * level's high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetLevelScore : MonoBehaviour {
    
    GameObject levelController;
    GameObject TotalControl;
    private Text score;

	// Use this for initialization
	void Start ()
    {
        TotalControl = GameObject.FindGameObjectWithTag("TotalController");
        levelController = GameObject.FindGameObjectWithTag("LevelController");
        score = GetComponent<Text>();
        score.text = string.Empty + TotalControl.GetComponent<GameController>().GetHighScoreofLevel(levelController.GetComponent<ControlNivel>().IdDeEscenario);
	}
	

}
