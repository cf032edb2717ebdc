/*
 * Builds the main menu. Start hides the object named tex and starts Check, which after one second
 * shows it again, finds the menu textures by name, sizes them from the screen width and slides the
 * title, box and PLAY button in with iTween. MORE and SETTINGS are enabled a moment later. Update
 * only logs which button a left click lands on.
 */
using UnityEngine;
using System.Collections;

public class texresize : MonoBehaviour {

	public GUITexture bike;
	public GUITexture race;
	public GUITexture lflag;
	public GUITexture rflag;

	public GUITexture l2014;
	public GUITexture PLAY;
	public GUITexture MORE;
	public GUITexture SETTINGS;
	public GUITexture fire;
	public GUITexture box1;
	public GUITexture redarr;
	public GUITexture title;

	public GameObject tex;
	void Start () {

		tex = GameObject.Find ("tex");
		tex.gameObject.active = false;
		StartCoroutine("Check");
	}

	/// <summary>
	/// Sent by the settings panel's back button: brings the main menu back.
	/// </summary>
	void MenuChecking () {
		StartCoroutine("Check");
	}

	IEnumerator Check () {
		yield return new WaitForSeconds (1);
		tex.gameObject.active = true;
		PLAY=GameObject.Find("PLAY").guiTexture;
		MORE=GameObject.Find("MORE").guiTexture;
		SETTINGS=GameObject.Find("SETTINGS").guiTexture;
		box1=GameObject.Find("box-1").guiTexture;
		title=GameObject.Find("new title").guiTexture;
		
		// Heights scale with width too, so proportions stay fixed; on a 1024-pixel-wide screen the
		// buttons come out about 344 by 47 pixels.
		PLAY.pixelInset = new Rect(0,0, Screen.width * .3359375f, Screen.width * .04589f);
		MORE.pixelInset = new Rect(0,0,	Screen.width * .3359375f, Screen.width * .04589f);
		SETTINGS.pixelInset = new Rect(0,0,	Screen.width * .3359375f, Screen.width * .04589f);
		box1.pixelInset = new Rect(0,0,Screen.width * .25f, Screen.width * .5f);			
		title.pixelInset = new Rect(0,0,Screen.width * .6269531f, Screen.width * .2841797f);
		// MoveFrom animates from the given offset to the current position, so the title rises into
		// place from below and the box drops in from above.
		iTween.MoveFrom(title.gameObject, iTween.Hash("y", -2,"easeType", iTween.EaseType.easeInOutCubic));
		iTween.MoveFrom(box1.gameObject, iTween.Hash("y", 2,"delay",.5f,"time",.5f, "easeType", iTween.EaseType.easeInOutCubic));
		iTween.MoveFrom(PLAY.gameObject, iTween.Hash("x", 1f ,"delay",.7f,"time",.2f ,"easeType", iTween.EaseType.easeInExpo));
		
		// This waits past the slide-ins, where PLAY ends at 0.9 seconds; MORE and SETTINGS then
		// appear 50 ms apart.
		yield return new WaitForSeconds (1.5f);
		MORE.guiTexture.enabled=true;
		yield return new WaitForSeconds (.05f);
		SETTINGS.guiTexture.enabled=true;
	}
	void Update () {
		if (Input.GetMouseButtonDown(0)&&!WebViewTest.ismoreGamesShowing) {
						if (PLAY.GetScreenRect ().Contains (Input.mousePosition)) {

								Debug.Log ("Play pressed");
						
						}
						if (MORE.GetScreenRect ().Contains (Input.mousePosition)) {
								Debug.Log ("More pressed");
						}
						if (SETTINGS.GetScreenRect ().Contains (Input.mousePosition)) {
								Debug.Log ("Settings pressed");
						}
				}
	} 
}
