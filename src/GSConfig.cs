/*
 * Connects to Play Games Services on mobile builds, records a successful sign-in in the static
 * isSignG flag, and unlocks achievements according to how far the selected level has reached.
 * Start performs the init and subscribes to the authentication event, and OnDisable removes that
 * same handler.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour 
{
	
	public static bool isSignG=false;
	public static  string LB_1 = "YOUR_LEADERBOARD_ID";
	public static  string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static  string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static  string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static  string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static  string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";

	// Use this for initialization
	void Start () 
	{
		// Setup here and teardown in OnDisable check the same flag, so the event subscription and
		// unsubscription stay paired.
		if (LoadXML.ForMobile) {

			PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID",true,true,true);
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnDisable()
	{
		if (LoadXML.ForMobile) {
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}
	}
	private void authenticationSucceededEvent( string param )
	{
		isSignG = true;
	}
	public static void checkAchievments(int score)
	{
		Debug.Log ("Achievement Called But Nothing Happens");
		if (LoadXML.ForMobile) 
		{

			// The thresholds add up rather than exclude each other: a levelselected of 6 passes
			// the first three checks and unlocks ACH_1 through ACH_3, while 10 or more passes all
			// five.
			if(BikeSelection.levelselected >= 1)
			{
				PlayGameServices.unlockAchievement(ACH_1,true);
				Debug.Log ("Ach 1 uNlock");
			}
			if(BikeSelection.levelselected >= 4)
			{
				PlayGameServices.unlockAchievement(ACH_2,true);
				Debug.Log ("Ach 2 uNlock");
			}
			if(BikeSelection.levelselected >= 6)
			{
				PlayGameServices.unlockAchievement(ACH_3,true);
				Debug.Log ("Ach 3 uNlock");
			}
			if(BikeSelection.levelselected >= 8)
			{
				PlayGameServices.unlockAchievement(ACH_4,true);
				Debug.Log ("Ach 4 uNlock");
			}
			if(BikeSelection.levelselected > 9)
			{
				PlayGameServices.unlockAchievement(ACH_5,true);
				Debug.Log ("Ach 5 uNlock");
			}

		}
	}
}
