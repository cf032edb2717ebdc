using UnityEngine;

/// <summary>
/// Looks up menu textures by name and fits them to the screen.
/// </summary>
public static class GUIUtils {

	/// <summary>
	/// Finds the object of that name and scales its GUITexture's pixel inset, laid out for a
	/// 1024-pixel-wide screen, to this screen's width.
	/// </summary>
	public static GUITexture FindAndFit(string name) {
		GUITexture texture = GameObject.Find(name).guiTexture;
		float scale = Screen.width / 1024f;
		Rect inset = texture.pixelInset;
		texture.pixelInset = new Rect(inset.x * scale, inset.y * scale, inset.width * scale, inset.height * scale);
		return texture;
	}
}
