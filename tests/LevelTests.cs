/*
 * Drives the level-select scene and the test menu by taps, sent messages, swipes and the vertical
 * axis, then checks the stored level, the loaded scene and where the strip and buttons end up.
 * Game.Open resets shared statics such as BikeSelection.levelselected before each test loads its
 * scene.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void TapOnALevelStoresItAndLoadsTheRace()
	{
		Game.Open("levels");
		Game.Tap("L3");
		Assert.Equal(3, BikeSelection.levelselected);
		Assert.Equal("garage 3", Game.Scene);
		Assert.NotNull(Game.Find("Bike"));
	}

	[Fact]
	public void LevelButtonsAreFittedToTheScreenWidth()
	{
		// Game.Load leaves Screen.width alone, so the finally puts 1024 back for the tests that
		// run later.
		Screen.width = 512;
		try
		{
			Game.Open("levels");
			Assert.Equal(75, Game.Find("L1").guiTexture.pixelInset.width);
		}
		finally
		{
			Screen.width = 1024;
		}
	}

	[Fact]
	public void LevelTapsAreIgnoredAfterLFalseUntilLevelselAndWhileMoreGamesShows()
	{
		Game.Open("levels");
		GameObject screen = Game.Find("levelscreen");
		screen.SendMessage("LFalse");
		Game.Tap("L1");
		screen.SendMessage("Levelsel");
		WebViewTest.ismoreGamesShowing = true;
		Game.Tap("L1");
		// Covers both earlier taps: the one after LFalse and the one while more games shows.
		Assert.Equal("levels", Game.Scene);
		WebViewTest.ismoreGamesShowing = false;
		Game.Tap("L1");
		Assert.Equal(1, BikeSelection.levelselected);
	}

	[Fact]
	public void TheStripScrollsBySwipeAndAxisAndIsHeldBetweenItsEnds()
	{
		Game.Open("levels");
		Transform strip = Game.Find("swipe").transform;
		Swipe(100);
		// So a 100-pixel swipe to the right moves the strip 0.1 units toward negative x.
		Assert.Equal(-0.1f, strip.position.x, 3);
		Swipe(10000);
		Host.Frame();
		Assert.Equal(-1.265463f, strip.position.x, 5);
		Host.axes["Vertical"] = 1;
		Host.Run(1);
		Host.axes.Clear();
		Host.Frame();
		// A second of vertical axis at 1 scrolls back until the strip is held at x 0.
		Assert.Equal(0, strip.position.x);
	}

	static void Swipe(float dx)
	{
		Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) } };
		Host.Frame();
	}

	[Fact]
	public void MoreGamesButtonPrintsAndRembuttonsSlidesItBack()
	{
		Game.Open("levels");
		Game.Tap("lMOREGAMES");
		Assert.Contains("moregames", Host.log);
		Transform more = Game.Find("lMOREGAMES").transform;
		Game.Find("levelscreen").SendMessage("Rembuttons");
		Assert.Equal(1, more.position.y);
		Host.Run(2.5f);
		Assert.Equal(0.08f, more.position.y, 3);
	}

	// testmenu's buttons, in screen pixels from the bottom: x 469, Level1 y 477, Level2 402, Level3 327.
	[Fact]
	public void TestMenuButtonLoadsItsLevelAndMessagesStoreALevelName()
	{
		Game.Open("testmenu");
		testmenu menu = Game.Script<testmenu>("testmenu");
		menu.gameObject.SendMessage("CheckLevel", "garage 3");
		menu.gameObject.SendMessage("Mylevel");
		Assert.Equal("garage 3", menu.level);
		Host.Tap(469, 477);
		Assert.Equal("garage 3", Game.Scene);
	}

	[Fact]
	public void TestMenuSendsALeftoverRankFromMenuOnceThenDestroysIt()
	{
		Game.Open("testmenu");
		new GameObject("Rank");
		Host.Run(0.3f);
		Assert.Null(Game.Find("Rank"));
		// This overload counts exact matches, so FromMenu went out once over 0.3 s of frames.
		Assert.Single(Host.log, "SendMessage FromMenu has no receiver!");
	}

	[Theory]
	[InlineData(402, "level1completed")]
	[InlineData(327, "level2completed")]
	public void Level2And3ShowOnlyOnceTheLevelBeforeIsCompleted(float y, string completed)
	{
		Game.Open("testmenu");
		Host.Tap(469, y);
		Assert.Equal("testmenu", Game.Scene);
		// GetField without binding flags finds only public fields, so this test needs these flags
		// public.
		typeof(testmenu).GetField(completed).SetValue(Game.Script<testmenu>("testmenu"), true);
		Host.Tap(469, y);
		Assert.Equal("garage 3", Game.Scene);
	}
}
