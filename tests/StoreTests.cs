/*
 * Checks the store buttons, the purchase and restore paths that unlock bikes or set the no-ads
 * flag, and Play Games sign-in and achievements, which run only when Game.Open is given Android.
 * Game.Load clears GoogleIAB.owned and the unlocked achievements, so each test starts with no
 * owned purchases.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
	const string NoAds = "com.daldalor.donttapthewrongguy.noads";
	const string AllTrucks = "com.daldalor.hilltransporter3d.unlockalltrucks";
	const string TrucksAndLevels = "com.daldalor.hilltransporter3d.unlockalltrucksandlevels";
	static readonly string[] Bikes = { gameEnum.Bike2UnLocked, gameEnum.Bike3UnLocked, gameEnum.Bike4UnLocked, gameEnum.Bike5UnLocked };

	/// <summary>
	/// Counts inventory replies in the log, one per menu start going by the first test.
	/// </summary>
	static int InventoryQueries() { return Host.log.Count(l => l.StartsWith("queryInventorySucceededEvent")); }

	[Fact]
	public void UnpaidPurchaseKeepsTheButtonAndAsksForTheInventoryAgain()
	{
		Game.Open("new menu");
		Host.Load("new menu");
		Host.Frame();
		// Two menu starts, Game.Open and the second Host.Load, give two inventory queries.
		Assert.Equal(2, InventoryQueries());
		Game.Tap("Btn_Buy_UnLckAllTrucks");
		Assert.Contains("Btn_Buy_UnLckAllTrucks Is Released", Host.log);
		Assert.Contains(Host.log, l => l.StartsWith("GoogleIAB: purchase failed") && l.Contains(AllTrucks + ")"));
		// The failed purchase asks again, raising the count to 3, and stores nothing, so the unset
		// key reads as an empty string.
		Assert.Equal(3, InventoryQueries());
		Assert.NotNull(Game.Find("Btn_Buy_UnLckAllTrucks"));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Bike2UnLocked));
	}

	[Fact]
	public void PurchaseUnlocksTheBikesAndHidesItsButton()
	{
		Game.Open("new menu");
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = AllTrucks });
		Assert.All(Bikes, key => Assert.Equal("true", PlayerPrefs.GetString(key)));
		Assert.Null(Game.Find("Btn_Buy_UnLckAllTrucks"));
		// Only the bought product's button goes; the other two stay.
		Assert.NotNull(Game.Find("Btn_Buy_NoAds"));
		Assert.NotNull(Game.Find("Btn_Buy_UnLckLvlnTrucks"));
	}

	[Fact]
	public void RestoredPurchasesUnlockAndHideTheirButtonsAtStart()
	{
		// Load without a frame, so the owned purchases are in place before the scripts start.
		Game.Load("new menu");
		GoogleIAB.owned.Add(new GooglePurchase { productId = NoAds });
		GoogleIAB.owned.Add(new GooglePurchase { productId = TrucksAndLevels });
		Host.Frame();
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.All(Bikes, key => Assert.Equal("true", PlayerPrefs.GetString(key)));
		Assert.Null(Game.Find("Btn_Buy_NoAds"));
		Assert.Null(Game.Find("Btn_Buy_UnLckAllTrucks"));
		// The trucks-and-levels purchase also hides the all-trucks button.
		Assert.Null(Game.Find("Btn_Buy_UnLckLvlnTrucks"));
	}

	[Fact]
	public void CheckLocksAtStartHidesWhatPlayerPrefsHoldBought()
	{
		Game.Load("new menu");
		// Set before the first frame, where the start check reads it.
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Host.Frame();
		Assert.Null(Game.Find("Btn_Buy_NoAds"));
		Assert.NotNull(Game.Find("Btn_Buy_UnLckAllTrucks"));
	}

	[Fact]
	public void OnAPhonePlayGamesStartsAndSignInSetsIsSignG()
	{
		Game.Open("new menu", "Android");
		Assert.Contains("PlayGameServices.init YOUR_PLAY_GAMES_APP_ID", Host.log);
		Assert.False(GSConfig.isSignG);
		GPGManager.authenticationSucceeded("player");
		Assert.True(GSConfig.isSignG);
	}

	[Fact]
	public void OffAPhoneNoPlayGamesCallIsMade()
	{
		Game.Open("new menu");
		GPGManager.authenticationSucceeded("player");
		BikeSelection.levelselected = 10;
		// Level 10 unlocks all five on Android, so the empty list shows the check makes no call
		// here.
		GSConfig.checkAchievments(0);
		Assert.False(GSConfig.isSignG);
		Assert.Empty(PlayGameServices.unlockedAchievements);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("PlayGameServices"));
	}

	[Theory]
	[InlineData(3, 1)]
	[InlineData(4, 2)]
	[InlineData(6, 3)]
	[InlineData(9, 4)]
	[InlineData(10, 5)]
	public void AchievementsOfTheLevelReachedUnlock(int level, int unlocked)
	{
		Game.Open("new menu", "Android");
		BikeSelection.levelselected = level;
		GSConfig.checkAchievments(0);
		string[] all = { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 };
		// Achievements unlock in order up to the level reached: level 6 gives ACH_1, ACH_2 and
		// ACH_3.
		Assert.Equal(all.Take(unlocked), PlayGameServices.unlockedAchievements);
	}
}
