/*
 * Plays the game's scenes through the host example's commands and checks the printed log, the
 * state lines from show, the loaded scene and PlayerPrefs values. Play is given a scene and
 * commands, Do runs more commands after it, and both return the printed text that the asserts
 * search for lines such as "scene: NAME", "NAME: trigger X" or "open: URL". Purchases and
 * inventory come from calling GoogleIABManager's internal methods directly, as purchaseProduct
 * only ever reports failure.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

// One test a job, played through the host example's scenes and commands.
public class JobTests : Session
{
	[Fact]
	public void MenuButtonsLeadWhereClickEventManagerSays()
	{
		foreach (var go in new[] { ("PLAY", "UpgradeWeapon"), ("SETTINGS", "Settings"), ("STORE", "Store") }) {
			Play("Menu", "tap " + go.Item1);
			Assert.Equal(go.Item2, Scene);
		}
		// The expected line and flag are what gameConfigs.moreGames produces.
		Assert.Contains("open: http://share.example/ss3d/more/", Play("Menu", "tap MG"));
		Assert.True(WebViewTest.ismoreGamesShowing);
	}

	[Fact]
	public void IntroTapSkipsTheCameraAndPlaysTheButtons()
	{
		// The camera has no GUITexture, so the press lands at (0, 0), inside no GUI texture; this
		// empty tap is expected to skip the intro and play every button.
		string log = Play("Menu", "tap Main Camera");
		Assert.Contains("Main Camera: trigger Skip", log);
		Assert.Contains("PLAY: trigger Play", log);
		Assert.Contains("MG: trigger Play", log);
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void WeaponScreenSelectsBuysAndGoesToMissions()
	{
		PlayerPrefs.SetInt("TotalMoney", 20000);
		Play("UpgradeWeapon", "tap Gun2", "tap BUY");
		Assert.Equal(1, Pref("Gun2"));
		Assert.Equal(5000, Pref("TotalMoney"));
		Assert.Equal(2, Pref("SelectedGun"));
		// Gun 1 counts as owned, so selecting it changes SelectedGun with no purchase.
		Do("tap Gun1");
		Assert.Equal(1, Pref("SelectedGun"));
		Do("tap MISSIONS");
		Assert.Equal("NewMission", Scene);
	}

	[Fact]
	public void MissionSelectionShowsTilesAndLoadsThroughLoading()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		Play("NewMission", "wait 2.1");
		// With 3 levels unlocked the test expects tile 2 unlocked, tile 3 selected, tile 4 locked,
		// and no number on locked tiles.
		Assert.Equal("Level2: active, texture Unlocked", Show("Level2"));
		Assert.Equal("Level3: active, texture Selected", Show("Level3"));
		Assert.Equal("Level4: active, texture Locked", Show("Level4"));
		Assert.Equal("LevelText3: active, text \"3\"", Show("LevelText3"));
		Assert.Equal("LevelText4: active, text \"\"", Show("LevelText4"));
		Do("tap Level4");
		Assert.Equal("NewMission", Scene);
		Do("tap Level3");
		Assert.Equal("Loading", Scene);
		// Loading's Start calls LoadLevel with Loading.leveltoLoad, so a few frames after Loading
		// is built the level itself is loaded.
		Do("wait 0.1");
		Assert.Equal("Level3", Scene);
		Assert.Equal(3, Pref("SelectedLevel"));
		Play("NewMission", "tap Back");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void LevelStartsWithTheBriefingThenStartGameShowsTheHud()
	{
		Play("Level2");
		Assert.Contains("\"AIM&SHOOT\"", Show("TaskTitle"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Shoot: active, hidden", Show("Shoot"));
		Assert.Equal("PauseBtn: inactive", Show("PauseBtn"));
		Do("tap StartGame");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Shoot: active", Show("Shoot"));
		Assert.Equal("PauseBtn: active", Show("PauseBtn"));
		Assert.Equal("TaskBG: inactive", Show("TaskBG"));
	}

	[Fact]
	public void WinUnlocksPaysSubmitsAndGoesNext()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 4);
		// Rather than shooting, set writes a finished target and a 500 headshot bonus straight
		// into GameManager; 3.9 s is just short of the finish screen, which the next 0.2 s shows.
		Play("Level4", "tap StartGame", "set GameManager.TargetFinished 1", "set GameManager.HeadshotBonus 500", "wait 3.9");
		Assert.Equal("TotalBonus: inactive, text \"\"", Show("TotalBonus"));
		Assert.Contains("clip: LFinish", Do("wait 0.2"));
		Assert.Equal(5, Pref("UnlockedLevels"));
		Assert.Equal(12500, Pref("TotalMoney"));
		Assert.Equal("TotalBonus: active, text \"   12500\"", Show("TotalBonus"));
		Assert.Equal("MC-Next: active", Show("MC-Next"));
		Do("tap MC-Next");
		Assert.Equal("UpgradeWeapon", Scene);
		// A board line is expected after these two Lboard taps, and the third tap must list 12500,
		// this win's money, as the best score.
		Assert.Contains("leaderboard LEADERBOARD_ID_1: ", Do("tap HOME", "tap SETTINGS", "tap Lboard", "tap Lboard"));
		Assert.Contains(" 12500", Do("tap Lboard"));
	}

	[Fact]
	public void EachLossShowsItsMessageAndRetries()
	{
		foreach (var loss in new[] { ("KilledInnocent", "You Killed  an innocent"), ("TargetRanAway", "Target Ran away"), ("HitHeadOnly", "Hit Head Only"), ("HitHimBefore", "Hit him before he exploded") }) {
			// Each loss restarts Level1 through Play and sends one GameManager message; 0.6 s
			// later the failed screen is expected.
			Assert.Contains("clip: LFail", Play("Level1", "tap StartGame", "send GameManager " + loss.Item1, "wait 0.6"));
			Assert.Contains(loss.Item2, Show("MFMsg"));
			Assert.Equal("LevelFailedScreen: active", Show("LevelFailedScreen"));
		}
		Assert.Contains("scene: Level1", Do("tap MF-Retry"));
		Assert.Equal("MF-Retry: inactive", Show("MF-Retry"));
	}

	[Fact]
	public void PauseClosesRestartsAndGoesHome()
	{
		Play("Level1", "tap StartGame", "tap PauseBtn");
		Assert.Equal("PauseScreen: active", Show("PauseScreen"));
		Assert.Equal(0, Time.timeScale);
		Do("tap PClose");
		Assert.Equal("PauseScreen: inactive", Show("PauseScreen"));
		Assert.Equal("PauseBtn: active", Show("PauseBtn"));
		Assert.Equal(1, Time.timeScale);
		// After PRestart no load comes within 0.9 s, and the reload of Level1 comes in the next
		// 0.2 s.
		Assert.DoesNotContain("scene:", Do("tap PauseBtn", "tap PRestart", "wait 0.9"));
		Assert.Contains("scene: Level1", Do("wait 0.2"));
		Do("tap StartGame", "tap PauseBtn", "tap PHome", "wait 0.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void ShareButtonsOpenTheirAddresses()
	{
		string log = Play("Level1", "tap StartGame", "set GameManager.TargetFinished 1", "wait 4.1", "tap FB", "tap MSSENGER", "tap TWITTER", "tap WATS UP");
		// Uri.EscapeDataString writes ':' as %3A, '/' as %2F and a space as %20, which these
		// addresses spell out.
		Assert.Contains("open: https://www.facebook.com/sharer/sharer.php?u=http%3A%2F%2Fshare.example%2Fss3d%2Ffb%2F", log);
		Assert.Contains("open: fb-messenger://share?link=I%20am%20Playing%20this%20game%20http%3A%2F%2Fshare.example%2Fss3d%2Ffm%2F", log);
		Assert.Contains("open: https://twitter.com/intent/tweet?text=I%20am%20Playing%20this%20game%20http%3A%2F%2Fshare.example%2Fss3d%2Ftw%2F", log);
		Assert.Contains("open: whatsapp://send?text=I%20am%20Playing%20this%20game%20http%3A%2F%2Fshare.example%2Fss3d%2Fwa%2F", log);
	}

	[Fact]
	public void SettingsSignsInShowsTheLeaderboardTakesAPromoCodeAndGoesHome()
	{
		string log = Play("Settings", "tap Lboard");
		Assert.Contains("play games: signed in", log);
		Assert.DoesNotContain("leaderboard LEADERBOARD_ID_1", log);
		Assert.True(GSConfig.isSignG);
		Assert.Contains("leaderboard LEADERBOARD_ID_1: no scores", Do("tap Lboard"));
		Assert.Contains("keyboard: Enter Promo Code", Do("tap PromoCose"));
		// PROMO2015 is expected to match the code usePromoCode was given, so gameConfigs.Update
		// sets 11 levels and guns 2 to 5.
		Do("type PROMO2015");
		Assert.Equal(11, Pref("UnlockedLevels"));
		Assert.Equal(1, Pref("Gun5"));
		Do("tap Home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void StorePurchaseComesBackUnpaidUnlessTheTestPaysIt()
	{
		// The failure comes a frame after the purchase call, so the wait lets it arrive.
		Play("Store", "tap btn2", "wait 0.1");
		Assert.Contains("billing: com.integer.snipershooter3d.boosterpack not paid", Do("tap btn3"));
		Assert.Equal(0, Pref("TotalMoney"));
		Play("Menu", "tap STORE");
		// Raised as if billing had paid: the test expects minipack to add 10000, noads to store
		// "true" and hide btn1, and a megapack found in the inventory to add 80000.
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.integer.snipershooter3d.minipack" });
		Assert.Equal(10000, Pref("TotalMoney"));
		GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = "com.integer.snipershooter3d.noads" });
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("btn1: inactive", Show("btn1"));
		GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase> { new GooglePurchase { productId = "com.integer.snipershooter3d.megapack" } }, new List<GoogleSkuInfo>());
		Assert.Equal(90000, Pref("TotalMoney"));
	}

	[Fact]
	public void AchievementsFollowUnlockedLevels()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 7);
		string log = Play("Level7", "tap StartGame", "set GameManager.TargetFinished 1", "wait 4.1");
		Assert.Contains("achievement unlocked: ACHIEVEMENT_ID_4", log);
		Assert.DoesNotContain("ACHIEVEMENT_ID_5", log);
	}

	[Fact]
	public void FirstShotAlertsAndRunsTheThreeGroups()
	{
		string log = Play("Level1", "send AlertManager FirstShooted");
		Assert.Contains("AlertChar: trigger Alert", log);
		Assert.DoesNotContain("AlertChar: trigger Run", log);
		// The \r of Windows line ends is dropped so the three lines can be matched in order;
		// AlerNRun's Alert then Run comes from AlertMe then RunMe.
		Assert.Contains("RunChar: trigger Run\nAlertNRunChar: trigger Alert\nAlertNRunChar: trigger Run", log.Replace("\r", ""));
	}

	[Fact]
	public void EachPageShowsItsAdUntilNoAdsIsBought()
	{
		// runActions logs the menu ad before showing the G+ bar.
		Assert.Contains("ad: MENU\nG+ bar shown", Play("Menu").Replace("\r", ""));
		Assert.Contains("ad: INGAME", Play("Level1", "tap StartGame", "set GameManager.TargetFinished 1"));
		Assert.Contains("ad: LEVELCOMPLETE", Do("wait 4.6"));
		Assert.Contains("ad: LEVELFAIL", Play("Level1", "tap StartGame", "send GameManager HitHeadOnly", "wait 1.1"));
		Assert.Contains("G+ bar hidden", Play("NewMission"));
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Assert.DoesNotContain("ad:", Play("Menu"));
	}

	[Fact]
	public void MoreGamesBlocksStoreTapsUntilTheBackKey()
	{
		Play("Menu", "tap MG", "tap STORE");
		// While the more-games flag is set, store taps are expected to do nothing; the Escape key
		// is read by WebViewTest.Update, which clears the flag.
		Assert.DoesNotContain("billing:", Do("tap btn2", "wait 0.1"));
		Assert.Contains("more games closed", Do("key Escape"));
		Assert.Contains("billing: com.integer.snipershooter3d.minipack not paid", Do("tap btn2"));
	}
}
