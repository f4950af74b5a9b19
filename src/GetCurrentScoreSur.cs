using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as GetCurrentScore, but for levels run by ControlNivelSur.
/// </summary>
public class GetCurrentScoreSur : MonoBehaviour {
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
        score.text = string.Empty + levelController.GetComponent<ControlNivelSur>().ReturnScore();
		
	}
}
