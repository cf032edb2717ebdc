using UnityEngine;

public class mute : MonoBehaviour {

	/// <summary>
	/// The mute setting: true when the sound is turned off in settings.
	/// </summary>
	public static bool mute1;
}
