using UnityEngine;

/// <summary>
/// Holds only a colour list for other scripts to read.
/// </summary>
public class ColorGuide : MonoBehaviour {

	public Color[] colores;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
