/*
 * Runs a settings panel whose sound, more-games, social and back buttons are found by name in
 * Start and answer clicks in Update while the more-games web view is hidden. Checking animates the
 * buttons in from off screen. The back button slides this panel and a title away and hands control
 * to Menu through MenuChecking.
 */
using UnityEngine;
using System.Collections;

public class Msettings : MonoBehaviour {

	public GameObject Menu;
	public GameObject mholder;
	public GameObject lsettings;
	public GameObject mtitle;
	public bool test;
		
	public Texture on;
	public Texture off1;

	public GUITexture sett;
	public GUITexture content;
	public GUITexture off;
	public GUITexture moref;
	public GUITexture fb;
	public GUITexture back;
	void Start () {
		back = GUIUtils.FindAndFit("back");
		sett = GUIUtils.FindAndFit("sett");
		content = GUIUtils.FindAndFit("content");
		off = GUIUtils.FindAndFit("off");
		moref = GUIUtils.FindAndFit("moref");
		fb = GUIUtils.FindAndFit("fb");
		
	}

	
	IEnumerator Checking(){
		
		// Starts the buttons outside the 0 to 1 viewport, above or below, so the tweens after the
		// one-second wait slide them in over half a second.
		off.gameObject.transform.position = new Vector3(off.transform.position.x,1.5f,off.transform.position.z); 
		moref.gameObject.transform.position = new Vector3(moref.transform.position.x,-1.5f,moref.transform.position.z); 
		fb.gameObject.transform.position = new Vector3(fb.transform.position.x,1.5f,fb.transform.position.z); 
		back.gameObject.transform.position = new Vector3(back.transform.position.x,-1.0f,back.transform.position.z); 
		
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo (off.gameObject, iTween.Hash ("y", 0.09f,  "time", 0.5f, "easeType", iTween.EaseType.easeInBack));
		iTween.MoveTo (moref.gameObject, iTween.Hash ("y", 0.09f,  "time", 0.5f, "easeType", iTween.EaseType.easeInBack));
		iTween.MoveTo (fb.gameObject, iTween.Hash ("y", 0.13f,  "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveTo (back.gameObject, iTween.Hash ("y", 0.53f,  "time", 0.5f, "easeType", iTween.EaseType.easeOutBounce));
		
	}
	void Update () {
		if (Input.GetMouseButtonDown (0)&&!WebViewTest.ismoreGamesShowing) {
			
			
			if (off.GetScreenRect ().Contains (Input.mousePosition)) {
				// test true means sound on, so mute.mute1 is stored as its opposite; starting from
				// the default false, the first click turns sound on and shows the on texture.
				test = !test;
				mute.mute1 = !test;
				
				if (test) {

					off.texture = on;
					print("sound on");
				}
				if (!test) {
					off.texture = off1;
					print("sound off");
				}
			}
			
			
			if (moref.GetScreenRect ().Contains (Input.mousePosition)) {
		
				Debug.Log ("more games");
			}
			if (fb.GetScreenRect ().Contains (Input.mousePosition)) {
				
				Debug.Log ("facebook");
			}
			if (back.GetScreenRect ().Contains (Input.mousePosition)) {
				
				iTween.MoveTo (lsettings, iTween.Hash ("x", -1.5f,  "easeType", iTween.EaseType.easeOutSine));
				
				iTween.MoveTo (mtitle, iTween.Hash ("y", 0.54f,  "easeType", iTween.EaseType.easeOutSine));
				
				// SendMessage with default options logs an error if Menu has no MenuChecking
				// receiver.
				Menu.gameObject.SendMessage("MenuChecking");
				
				
				
				
			}
		}
	}
}
