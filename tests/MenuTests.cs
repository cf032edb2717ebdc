/*
 * Runs the main menu and the level screen's settings panel, checking by elapsed time which buttons
 * show and where they have slid, what each tap logs and how the mute setting changes. Several
 * tests run three seconds first so the buttons are in place.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuHidesTexThenSlidesInButtonsThatLogTaps()
	{
		Game.Open("new menu");
		Assert.Null(Game.Find("tex"));
		Host.Run(1.1f);
		Transform play = Game.Find("PLAY").transform;
		Assert.NotNull(Game.Find("tex"));
		Assert.Equal(344, play.guiTexture.pixelInset.width, 1);
		// PLAY sits at x 1 at 1.1 s and reaches x 0.05 by 2.7 s, so it slides in between.
		Assert.Equal(1, play.position.x, 3);
		Assert.False(Game.Find("MORE").guiTexture.enabled);
		Host.Run(1.6f);
		Assert.True(Game.Find("SETTINGS").guiTexture.enabled);
		Assert.Equal(0.05f, play.position.x, 3);
		foreach (string button in new[] { "PLAY", "MORE", "SETTINGS" })
			Game.Tap(button);
		// FindAll drops every other log line, so only the order of the three taps is checked.
		Assert.Equal(new[] { "Play pressed", "More pressed", "Settings pressed" }, Host.log.FindAll(l => l.EndsWith(" pressed")));
	}

	[Fact]
	public void MenuTapsAreIgnoredWhileTheMoreGamesViewShows()
	{
		Game.Open("new menu");
		Host.Run(3);
		int lines = Host.log.Count;
		WebViewTest.ismoreGamesShowing = true;
		foreach (string button in new[] { "PLAY", "off", "Btn_Buy_NoAds" })
			Game.Tap(button);
		// An equal count means none of the three taps logged anything, the buy button included.
		Assert.Equal(lines, Host.log.Count);
	}

	[Fact]
	public void ShowcaseCountsMenuStartsAndSwapsTargetsEverySixSeconds()
	{
		// showedtimes is static and Game.Load does not reset it, so the test compares against the
		// value read before opening.
		int before = NewMenu.showedtimes;
		Game.Open("new menu");
		Assert.Equal(before + 1, NewMenu.showedtimes);
		NewMenu showcase = Game.Script<NewMenu>("Showcase");
		Host.Run(6.1f);
		// Game.Field reads non-public instance fields, so greenTarget and yellowTarget are
		// non-public state of the showcase.
		Assert.Same(showcase.g2, Game.Field(showcase, "greenTarget"));
		Assert.Same(showcase.y1, Game.Field(showcase, "yellowTarget"));
		Host.Run(6);
		Assert.Same(showcase.g1, Game.Field(showcase, "greenTarget"));
	}

	[Fact]
	public void MenuSettingsToggleSwapsTheIconLogsAndSetsTheMuteSetting()
	{
		Game.Open("new menu");
		Host.Run(1.1f);
		GUITexture off = Game.Find("off").guiTexture;
		Game.Tap("off");
		Assert.Equal("off", off.texture.name);
		Assert.True(mute.mute1);
		Game.Tap("off");
		Assert.Equal("on", off.texture.name);
		Assert.False(mute.mute1);
		Game.Tap("moref");
		Game.Tap("fb");
		// GetRange takes the last four lines, checking both toggle taps and the two links in
		// order.
		Assert.Equal(new[] { "sound off", "sound on", "more games", "facebook" }, Host.log.GetRange(Host.log.Count - 4, 4));
	}

	[Fact]
	public void CheckingSlidesTheButtonsInAndBackSlidesThePanelAwayAndTheMenuIn()
	{
		Game.Open("new menu");
		Host.Run(3);
		Transform off = Game.Find("off").transform;
		Game.Find("lsettings").SendMessage("Checking");
		Assert.Equal(1.5f, off.position.y);
		Host.Run(1.6f);
		Assert.Equal(0.09f, off.position.y, 3);
		Assert.Equal(0.53f, Game.Find("back").transform.position.y, 3);
		Game.Tap("back");
		Host.Run(1.1f);
		Transform play = Game.Find("PLAY").transform;
		Assert.Equal(-1.5f, Game.Find("lsettings").transform.position.x, 3);
		Assert.Equal(1, play.position.x, 3);
		Host.Run(1);
		Assert.Equal(0.05f, play.position.x, 3);
	}

	[Fact]
	public void LevelSettingsBackReopensTheLevelScreenAndHidesItself()
	{
		Game.Open("levels");
		Game.Tap("off");
		Assert.True(mute.mute1);
		GameObject screen = Game.Find("levelscreen");
		screen.SendMessage("LFalse");
		screen.SetActive(false);
		Game.Tap("back");
		// Back must also undo LFalse, since the L2 tap after it loads the race.
		Assert.True(screen.activeInHierarchy);
		Assert.Null(Game.Find("settingsholder"));
		Game.Tap("L2");
		Assert.Equal("garage 3", Game.Scene);
	}

	[Fact]
	public void FullScreenStretchesItsImageOverTheScreen()
	{
		Game.Open("new menu");
		Rect inset = Game.Find("Background").guiTexture.pixelInset;
		Assert.Equal(new float[] { 0, 0, Screen.width, Screen.height }, new[] { inset.x, inset.y, inset.width, inset.height });
	}
}
