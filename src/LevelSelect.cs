/*
 * Drives a level-select screen where a click on one of ten level buttons stores that level's
 * number in BikeSelection.levelselected and loads one fixed scene. Touch drags or the Vertical
 * axis slide a strip object sideways within fixed bounds. Start runs Levelsel to enable clicks and
 * then binds the buttons by name, and LFalse disables clicks again. Clicks are ignored while
 * WebViewTest reports its more-games view as showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelect : MonoBehaviour
{

	public GameObject settingsholder;
	/// <summary>
	/// Every level button loads this one scene; the chosen level travels only through
	/// BikeSelection.levelselected.
	/// </summary>
	private string level = "garage 3";
	/// <summary>
	/// Gate for level clicks in Update, set by Levelsel in Start and cleared by LFalse.
	/// </summary>
	bool levels;
	public static int levelno = 1;
	public bool moving;
	public GUITexture[] L;
	GUITexture box;
	public GUITexture back;
	public GUITexture moregames;
	public GameObject swipecontrol;
    public float speed;
    public GUITexture L1;
    public GUITexture L2;
    public GUITexture L3;
    public GUITexture L4;
    public GUITexture L5;
    public GUITexture L6;
    public GUITexture L7;
    public GUITexture L8;
    public GUITexture L9;
    public GUITexture L10;
	void Start ()
	{
		Levelsel ();

		box = GUIUtils.FindAndFit("lbox");
		L1 = GUIUtils.FindAndFit("L1");
		L2 = GUIUtils.FindAndFit("L2");
		L3 = GUIUtils.FindAndFit("L3");
		L4 = GUIUtils.FindAndFit("L4");
		L5 = GUIUtils.FindAndFit("L5");
		L6 = GUIUtils.FindAndFit("L6");
		L7 = GUIUtils.FindAndFit("L7");
		L8 = GUIUtils.FindAndFit("L8");
		L9 = GUIUtils.FindAndFit("L9");
		L10 = GUIUtils.FindAndFit("L10");
		moregames = GUIUtils.FindAndFit("lMOREGAMES");
	
	}

	IEnumerator Icheck(){

		yield return new WaitForSeconds(1.0f);
	}

	void Levelsel(){

		levels = true;

		}

	/// <summary>
	/// Parks the more-games button at viewport y 1.0, the top edge, then after one second plus the
	/// tween's 0.2 s delay slides it down to y 0.08.
	/// </summary>
	IEnumerator Rembuttons(){
		moregames.transform.position = new Vector3(moregames.transform.position.x,1.0f,1.0f);
		
		
		
		yield return new WaitForSeconds(1.0f);
		

		iTween.MoveTo (moregames.gameObject, iTween.Hash ("y", 0.08f,"delay",0.2f, "easeType", iTween.EaseType.easeInOutSine));
		
	}

	
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)&&!WebViewTest.ismoreGamesShowing&&levels) {
			if (L1.GetScreenRect ().Contains (Input.mousePosition)) {

				BikeSelection.levelselected = 1;
				Application.LoadLevel (level);
			}
			if (L2.GetScreenRect ().Contains (Input.mousePosition)) {
				
				BikeSelection.levelselected =2;
				Application.LoadLevel (level);
			}
			if (L3.GetScreenRect ().Contains (Input.mousePosition)) {
				
				BikeSelection.levelselected =3;
				Application.LoadLevel (level);
			}
			if (L4.GetScreenRect ().Contains (Input.mousePosition)) {
				BikeSelection.levelselected =4;
				Application.LoadLevel (level);
			}
			if (L5.GetScreenRect ().Contains (Input.mousePosition)) {
				BikeSelection.levelselected =5;
				Application.LoadLevel (level);
			}
			if (L6.GetScreenRect ().Contains (Input.mousePosition)) {

				BikeSelection.levelselected =6;
				Application.LoadLevel (level);
			}
			if (L7.GetScreenRect ().Contains (Input.mousePosition)) {
				
				BikeSelection.levelselected =7;
				Application.LoadLevel (level);
			}
			if (L8.GetScreenRect ().Contains (Input.mousePosition)) {
				
				BikeSelection.levelselected =8;
				Application.LoadLevel (level);
			}
			if (L9.GetScreenRect ().Contains (Input.mousePosition)) {
				BikeSelection.levelselected =9;
				Application.LoadLevel (level);
			}
			if (L10.GetScreenRect ().Contains (Input.mousePosition)) {
				BikeSelection.levelselected =10;
				Application.LoadLevel (level);
			}
			if (moregames.GetScreenRect ().Contains (Input.mousePosition)) {
				
				print ("moregames");
			}
		}
		
		// Keeps the strip's x within -1.265463 to 0 and forces z to 0; the clamp runs before this
		// frame's movement, so a drag can overshoot for one frame until the next Update pulls it
		// back.
		if (swipecontrol.gameObject.transform.position.x <= -1.265463f) {
			swipecontrol.gameObject.transform.position = new Vector3 (-1.265463f, swipecontrol.transform.position.y, 0);
	}
		if (swipecontrol.transform.position.x >= 0) {
			swipecontrol.transform.position = new Vector3 (0, swipecontrol.transform.position.y, 0);
		}
		
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				Vector2 deltaPosition=Input.GetTouch(0).deltaPosition;
				// Moves against the finger so the content follows the drag; for example,
				// deltaPosition.x 10, speed 0.5 and deltaTime 0.02 give a shift of -0.1 along
				// local x.
				swipecontrol.gameObject.transform.Translate (-deltaPosition.x *speed* Time.deltaTime, 0, 0);
			}
		}
		// Keyboard or joystick input at 5 units per second: an axis value of 1 with deltaTime 0.02
		// moves +0.1.
		swipecontrol.gameObject.transform.Translate (Input.GetAxis ("Vertical") * 5 * Time.deltaTime, 0, 0);
						
	}

	void LFalse()
	{
		
		levels = false;
	}


}
