// Stand-in for the Play Games plug-in (a sign-in service), not the plug-in itself: it logs the
// calls, records the unlocked achievement ids, and raises the sign-in event only when the host
// says that a player signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	public static List<string> unlockedAchievements = new List<string>();

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Debug.Log("PlayGameServices.init " + clientId);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Debug.Log("PlayGameServices.unlockAchievement " + achievementId);
		unlockedAchievements.Add(achievementId);
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	/// <summary>Called by the host when a player has signed in.</summary>
	public static void authenticationSucceeded(string playerId)
	{
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent(playerId);
	}
}
