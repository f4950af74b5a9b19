/*
 * On start, fetches the price for purchaseData from the tagged GameController and shows it in this
 * object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPriceTag : MonoBehaviour {

	public string purchaseData;
	Text textoACambiar;
	string precio;
	private GameObject TotalControl;

	// Use this for initialization
	void Start () {

		TotalControl = GameObject.FindGameObjectWithTag ("TotalController");
		precio = TotalControl.GetComponent<GameController>().ReturnCoinsPrice(purchaseData);
		textoACambiar = GetComponent<Text> ();
		// A price of "$0.01" leaves the existing text unchanged.
		if (precio != "$0.01") {
			textoACambiar.text = precio;
		}
	}

}
