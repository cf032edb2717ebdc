/*
 * Runs the race camera's pause menu and a short camera cut to another rider. PauseGame mutes
 * audio, slides the Pausemenu object in and then freezes time. While time is frozen, Update's
 * home, retry and close buttons restore volume from mute.mute1 and reset the time scale, with
 * close doing so through Returntogame. Check1 points the Race_Camera at the royalrider-tagged
 * object for about three seconds before returning it to _CameraTarget.
 */
using UnityEngine;
using System.Collections;
using RacingGameKit;

[RequireComponent(typeof(Race_Camera))]
[AddComponentMenu("Racing Game Kit/UI/Race UI Mobile Sample")]
public class Mycamera : MonoBehaviour {
	
	
	private GameObject counting;
	
	bool time;
	public static GUITexture pause;
	GameObject royalRider;
	private Race_Camera		_Gamecamera;
	GameObject player;
	GameObject ragdoll;
	
	GUITexture pause1;
	GUITexture close;
	GUITexture home;
	GUITexture retry;
	GUITexture more;
	
	GameObject pauseholder;
	
	public GameObject AirEffect;
	public static Mycamera mee;
    /// <summary>
    /// Gates only the on-screen pause button; the escape key pauses regardless.
    /// </summary>
    public static bool IsLevelComp;
	
	public static int soundoff=0;
	void Start()
	{
        IsLevelComp = true;
		mee = this;
		AirEffect.SetActive (false);
		
	pause=GUIUtils.FindAndFit("pause");
		pause.transform.position = new Vector3(0.92f,0.88f,1);
		
	_Gamecamera = this.GetComponent(typeof(Race_Camera)) as Race_Camera;
		
		StartCoroutine ("CheckPlayer");
		
		close = GUIUtils.FindAndFit("CLOSE");
		home=GUIUtils.FindAndFit("HOME");
		more=GUIUtils.FindAndFit("more gam");
		pause1=GUIUtils.FindAndFit("PAUSE");
		retry=GUIUtils.FindAndFit("REPLAY");
		
		pauseholder=GameObject.Find("Pausemenu");
	}
	
	IEnumerator CheckPlayer()
	{
		// The Player-tagged object is looked up after two seconds, and FollowRoyalRider relies on
		// player being set here before its three-second wait ends.
		yield return new WaitForSeconds (2.0f);
		player = GameObject.FindWithTag ("Player");
		

	}
	
  
	
	void Check1()
	{
		royalRider=GameObject.FindWithTag("royalrider");
		
		// Zero damping during the cut; FollowRoyalRider restores 2.0 when it hands the camera
		// back.
		_Gamecamera.GameCameraSettings.RotationDamping=0f;
		
		StartCoroutine ("FollowRoyalRider");
	}
	
	
	IEnumerator FollowRoyalRider(){
		yield return new WaitForSeconds (0.1f);
		
		_Gamecamera.target=royalRider.transform;
		
		_Gamecamera.DynamicFOVSettings.Enabled=true;
		
		yield return new WaitForSeconds (3.0f);
		
		player.gameObject.SendMessage("PlayerPosition");
		_Gamecamera.target=GameObject.Find("_CameraTarget").transform;
		_Gamecamera.GameCameraSettings.RotationDamping=2.0f;
	}
	void Update()
	{
			
		if (Input.GetKeyDown("escape"))
		{
			StartCoroutine ("PauseGame");
		
		}


		if (Input.GetMouseButtonDown (0))
		{

			if (more.GetScreenRect ().Contains (Input.mousePosition)) {
				gameConfigs.moreGames();
			}
			

			if (pause.GetScreenRect ().Contains (Input.mousePosition)&&IsLevelComp) 
			{
				StartCoroutine ("PauseGame");

			}
			// Time scale 0 is the paused state set by PauseGame, so these three buttons work only
			// while paused.
			if(Time.timeScale==0)
			{
				if (home.GetScreenRect().Contains(Input.mousePosition))
		{
			
					if (mute.mute1)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
			
			// Time scale persists across scene loads, so it is reset to 1 before leaving;
			// otherwise the next scene would start frozen.
			Time.timeScale=1;
			mynewmeu.numbers=4;
			Application.LoadLevel("new menu");
		}

		if(retry.GetScreenRect().Contains(Input.mousePosition))
		{
			if (mute.mute1)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
			
			
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
		}


		if (close.GetScreenRect ().Contains (Input.mousePosition)) {


					if (mute.mute1)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
			StartCoroutine ("Returntogame");
				}

			}
			
			
		}
		
			
	}
	IEnumerator Returntogame(){
		
		GameObject finish=GameObject.Find("FINISH");
			
			finish.gameObject.audio.enabled=true;
			
			
			
			GameObject playerObject=GameObject.FindWithTag("Player");
			
			playerObject.gameObject.audio.enabled=true;
			
			// A pause started while already paused waits on stopped time; it must not stop time again.
			StopCoroutine("PauseGame");
			Time.timeScale=1;
		iTween.MoveTo (pauseholder, iTween.Hash ("x",2,"time", 0.2f,  "easeType", iTween.EaseType.easeOutSine));

		yield return new WaitForSeconds(0.3f);

	}


	IEnumerator PauseGame(){
		
		AudioListener.volume=0;
		
		GameObject finish=GameObject.Find("FINISH");
		finish.gameObject.audio.enabled=false;
		
		
		
		GameObject playerObject=GameObject.FindWithTag("Player");
		playerObject.gameObject.audio.enabled=false;
		
		
		iTween.MoveTo (pauseholder, iTween.Hash ("x",0,"time", 0.2f,  "easeType", iTween.EaseType.easeOutSine));

		// WaitForSeconds counts scaled time, so the 0.25 s wait outlasts the 0.2 s slide and time
		// is frozen only after the menu is in place.
		yield return new WaitForSeconds(0.25f);
		Time.timeScale = 0;
		
		
		
	}                                 
}
