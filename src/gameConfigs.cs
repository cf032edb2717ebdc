using UnityEngine;

public static class gameConfigs {

	/// <summary>
	/// PlayerPrefs key, "true" once the no-ads purchase is made.
	/// </summary>
	public static string NoAdsDone = "NoAdsDone";

	public static void moreGames() {
		Application.OpenURL("YOUR_MORE_GAMES_URL");
	}
}
