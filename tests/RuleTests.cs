/*
 * Drives the game through Session's Play and Do commands, then checks PlayerPrefs, the loaded
 * scene and the text that "show" prints. The tests cover rewards, unlocks, which outcome wins,
 * messages, pausing, time scale, the shop, promo codes and click handling. Each test instance gets
 * its own PlayerPrefs file from the Session constructor, so a test starts from zero prefs unless
 * it sets them first.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Session
{
	/// <summary>
	/// Shared command that finishes a level; the tests wait about four seconds after it before
	/// reading rewards.
	/// </summary>
	const string Win = "set GameManager.TargetFinished 11";

	[Fact]
	public void ReplayedLevelPaysHalfRoundedDown()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 5);
		// A headshot bonus of 301 pays 150, since half of 301 is 150.5 rounded down; with 4000
		// reward money the total comes to 4150.
		Play("Level3", "tap StartGame", "set GameManager.HeadshotBonus 301", Win, "wait 4.1");
		Assert.Equal(4150, Pref("TotalMoney"));
		Assert.Contains("\"   4000\"", Show("RewardMoney"));
		Assert.Contains("\"   150\"", Show("RewardBonus"));
		// Replaying level 3 leaves the higher unlock count of 5 untouched.
		Assert.Equal(5, Pref("UnlockedLevels"));
	}

	[Fact]
	public void LastLevelUnlocksNothingFurther()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 11);
		Play("Level11", "tap StartGame", Win, "wait 4.1");
		Assert.Equal(11, Pref("UnlockedLevels"));
		Assert.Equal(20000, Pref("TotalMoney"));
	}

	[Fact]
	public void FirstOutcomeDecidesTheLevel()
	{
		// Once the innocent kill is sent, a later Win must print no LFinish and pay nothing.
		string log = Play("Level1", "tap StartGame", "send GameManager KilledInnocent", Win, "wait 5");
		Assert.DoesNotContain("LFinish", log);
		Assert.Equal(0, Pref("TotalMoney"));
		// The reverse order: a win followed by TargetRanAway prints no LFail and keeps the fail
		// message hidden.
		log = Play("Level1", "tap StartGame", Win, "wait 0.1", "send GameManager TargetRanAway", "wait 5");
		Assert.DoesNotContain("LFail", log);
		Assert.Equal("MFMsg: inactive, text \"\"", Show("MFMsg"));
	}

	[Fact]
	public void TheyCantLookBackHasAMessageOnLevelsNineAndTenOnly()
	{
		Play("Level9", "tap StartGame", "send GameManager TheyCantLookBack", "wait 0.6");
		Assert.Equal("MFMsg: active, text \"Kill him before he find you\"", Show("MFMsg"));
		Play("Level10", "tap StartGame", "send GameManager TheyCantLookBack", "wait 0.6");
		Assert.Equal("MFMsg: active, text \"People can't  Look Back\"", Show("MFMsg"));
		Play("Level8", "tap StartGame", "send GameManager TheyCantLookBack", "wait 0.6");
		Assert.Equal("MFMsg: active, text \"\"", Show("MFMsg"));
	}

	[Fact]
	public void PauseIsRefusedWhileTheActionCameraIsInAction()
	{
		Play("Level1", "tap StartGame", "set AS_ActionCamera.InAction True", "tap PauseBtn");
		Assert.Equal("PauseScreen: inactive", Show("PauseScreen"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextRetryAndHomeWaitForFullTimeScale()
	{
		// At time scale 0.5, both Next and HomeFinal leave the scene on Level1; only at scale 1
		// does HomeFinal reach Menu.
		Play("Level1", "tap StartGame", Win, "wait 4.1", "set UnityEngine.Time.timeScale 0.5", "tap MC-Next", "tap HomeFinal");
		Assert.Equal("Level1", Scene);
		Do("set UnityEngine.Time.timeScale 1", "tap HomeFinal");
		Assert.Equal("Menu", Scene);
		Play("Level1", "tap StartGame", "send GameManager HitHimBefore", "wait 0.6", "set UnityEngine.Time.timeScale 0.5");
		Assert.DoesNotContain("scene:", Do("tap MF-Retry"));
	}

	[Fact]
	public void GunIsNotBoughtWithoutTheMoney()
	{
		// With a balance of 14999 the buy is refused, and money, ownership and selection all stay
		// unchanged.
		PlayerPrefs.SetInt("TotalMoney", 14999);
		Play("UpgradeWeapon", "tap Gun2", "tap BUY");
		Assert.Equal(0, Pref("Gun2"));
		Assert.Equal(14999, Pref("TotalMoney"));
		Assert.Equal(0, Pref("SelectedGun"));
	}

	[Fact]
	public void WrongPromoCodeUnlocksNothing()
	{
		Play("Settings", "tap PromoCose", "type PROMO2016");
		Assert.Equal(0, Pref("UnlockedLevels"));
		Assert.Equal(0, Pref("Gun2"));
	}

	[Fact]
	public void ClickEventManagerIgnoresNullAndUnknownNames()
	{
		Play("Menu");
		// A null name and an unknown name both leave the menu scene in place after 0.1 seconds.
		ClickEventManager.CheckGUIClick(null);
		ClickEventManager.CheckGUIClick("play");
		Do("wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void FirstRunUnlocksMissionOne()
	{
		Play("NewMission");
		Assert.Equal(1, Pref("UnlockedLevels"));
		Assert.Equal("Level1: active, texture Selected", Show("Level1"));
		Assert.Equal("Level2: active, texture Locked", Show("Level2"));
	}
}
