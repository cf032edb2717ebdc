using UnityEngine;

public class mynewmeu : MonoBehaviour {

	/// <summary>
	/// Which menu screen opens when the menu scene is entered.
	/// </summary>
	public static int numbers;
}
