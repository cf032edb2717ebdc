/*
 * Runs a settings panel made of screen-space textures. Start finds and fits each texture by name,
 * and Update tests a left click against them while the more-games view is closed. The sound icon
 * toggles the mute flag, and the back button turns on the other panel, sends Levelsel to hold and
 * hides this object.
 */
using UnityEngine;

public class settings : MonoBehaviour {
public GameObject lsettings;


public bool test = false;

	public Texture on;
	public Texture off1;

	public GUITexture sett;
	public GUITexture content;
	public GUITexture off;
	public GUITexture moref;
	public GUITexture fb;
	public GUITexture back;
public GameObject hold;
void Start(){
		back = GUIUtils.FindAndFit("back");
		sett = GUIUtils.FindAndFit("sett");
		content = GUIUtils.FindAndFit("content");
		off = GUIUtils.FindAndFit("off");
		moref = GUIUtils.FindAndFit("moref");
		fb = GUIUtils.FindAndFit("fb");
}

	void Update () {

		// Each rectangle is tested on its own, so overlapping textures all respond to the same
		// click.
		if (Input.GetMouseButtonDown(0)&&!WebViewTest.ismoreGamesShowing) {
			if(off.GetScreenRect().Contains(Input.mousePosition)){
				// test tracks the icon state, and the mute setting follows it; flipping it before
				// the texture swap keeps icon and flag in step.
				test = !test;
				mute.mute1 = !test;
				if(test == true){
					off.texture=on;
					print("sound on");
				}
				if(test == false){
					off.texture=off1;
					print("sound off");
				}
			}
			if(moref.GetScreenRect().Contains(Input.mousePosition)){
				Debug.Log ("more games");
			}
			if(fb.GetScreenRect().Contains(Input.mousePosition)){
				Debug.Log ("facebook");
			}
			if(back.GetScreenRect().Contains(Input.mousePosition)){
				lsettings.gameObject.SetActiveRecursively(true);
				hold.gameObject.SendMessage("Levelsel");
				gameObject.active = false;
			}
		}	
	}
}
