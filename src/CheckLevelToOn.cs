/*
 * Shows or hides five level objects per character from GameController.ReturnLevelSelect, passing
 * index 1 for the Charlie array and 0 for the Alexia array.
 */
using UnityEngine;

public class CheckLevelToOn : MonoBehaviour
{
	public GameObject[] LevelsCharlie;
	public GameObject[] LevelsAlexia;
	private GameObject TotalControl;

	// Use this for initialization
	void Start () {

	}

	public void CargaCharlie(){

		TotalControl = GameObject.FindGameObjectWithTag ("TotalController");

		// Reads indices 0 to 4, so each array needs at least five entries.
		for (int a = 0; a < 5; a++) {
			LevelsCharlie [a].SetActive(TotalControl.GetComponent<GameController>().ReturnLevelSelect(1,a));
		}
	}
	public void CargaAlexia (){

		TotalControl = GameObject.FindGameObjectWithTag ("TotalController");

		for (int a = 0; a < 5; a++) {
			LevelsAlexia [a].SetActive(TotalControl.GetComponent<GameController>().ReturnLevelSelect(0,a));
		}
	}

}
