using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one player: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game on a scene of the example's, as a fresh player process would.</summary>
static class Game
{
	public static void Load(string scene, string platform = null)
	{
		WebViewTest.ismoreGamesShowing = false;
		mute.mute1 = false;
		GSConfig.isSignG = false;
		BikeSelection.levelselected = 0;
		GoogleIAB.owned.Clear();
		PlayGameServices.unlockedAchievements.Clear();
		Scenes.Open(scene, platform);
	}

	/// <summary>Loads the scene and runs its first frame, where the scripts start.</summary>
	public static void Open(string scene, string platform = null)
	{
		Load(scene, platform);
		Host.Frame();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static void Tap(string name) { Host.Tap(Find(name).guiTexture); }
	public static T Script<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o); }
	public static string Scene { get { return Scenes.names[Application.loadedLevel]; } }
}
