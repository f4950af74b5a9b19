using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the live score of a level that uses ControlNivel.
/// </summary>
public class GetCurrentScore : MonoBehaviour {
    GameObject levelController;
    private Text score;

    // Use this for initialization
	void Start ()
    {
        levelController = GameObject.FindGameObjectWithTag("LevelController");
        score = GetComponent<Text>();
    }

	// Update is called once per frame
	void Update ()
    {
        // Read every frame, so the label follows score changes without the controller having to
        // notify it.
        score.text = string.Empty + levelController.GetComponent<ControlNivel>().ReturnScore();
		
	}
}
