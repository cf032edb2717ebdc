using UnityEngine;

public class WebViewTest : MonoBehaviour {

	/// <summary>
	/// True while the more-games view covers the menus; their buttons ignore taps then.
	/// </summary>
	public static bool ismoreGamesShowing;
}
