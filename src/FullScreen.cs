using UnityEngine;

public class FullScreen : MonoBehaviour {
public GUITexture Image;
	// Use this for initialization
	void Start () {
	// Sized once at start; later resolution changes are not followed.
	Image.guiTexture.pixelInset = new Rect (0,0,Screen.width,Screen.height);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
