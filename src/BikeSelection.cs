using UnityEngine;

public class BikeSelection : MonoBehaviour {

	/// <summary>
	/// The level chosen in level select, for the race scene and the achievements.
	/// </summary>
	public static int levelselected;
}
