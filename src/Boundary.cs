using UnityEngine;

/* 
 * Class to manage the boundaries of the battle Area
 * such as of keeping the player inside that area 
 * assuring him not leaving it
*/

public class Boundary {

	/*
	 * min and max are Vectors
	 * what define where the value where the X and Y
	 * axis start and ends
	 * 
	*/
	public Vector2 min = Vector2.zero;
	/// <summary>
	/// Both default to zero, so set them before using the bounds.
	/// </summary>
	public Vector2 max = Vector2.zero;
	
}
