/*
 * Drives the main menu and level selection through Program's Tap and Do, then checks the printed
 * lines, the saved preferences and the active objects. Each test starts from the base class's
 * state: nothing saved, Android, and the splash loaded. TapInMenu reloads the menu, so the effects
 * of one tap can be read from the log.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests : Play
{
	// Taps a button of the main menu; returns what the game has printed.
	private string TapInMenu(string name)
	{
		Load(1);
		Program.Tap(name);
		return Log;
	}

	[Fact]
	public void SplashEndLoadsTheMainMenu()
	{
		Find("Splash").GetComponent<Splash>().NextScene();
		Program.Wait(Program.FrameTime);
		Assert.NotNull(Find("MainMenu"));
	}

	[Fact]
	public void MainMenuShowsAdsOnlyWhileNotRemoved()
	{
		// Stopping time and pausing audio beforehand shows that loading the menu resets both and
		// sets 60 frames a second.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Load(1);
		Assert.Equal((60, 1f, false), (Application.targetFrameRate, Time.timeScale, AudioListener.pause));
		Assert.Contains("HideBanner\nConsoliAds.ShowBanner\nConsoliAds.ShowAd 0\nConsoliAds.LogScreen MainMenu", Log);
		// With ads removed, the load logs only the hiding of the banner.
		Preferences.Instance.RemoveAds = 1;
		Load(1);
		Assert.EndsWith("LoadLevel 1\nConsoliAds.HideBanner\n", Log);
	}

	[Fact]
	public void BackKeyOpensTheExitDialogOnAndroidOnly()
	{
		Load(1);
		// Off Android the back key does nothing, so no dialog appears.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Program.Do("key Escape");
		Assert.Null(Find("ExitDialog"));
		Application.platform = RuntimePlatform.Android;
		Program.Do("key Escape");
		Assert.NotNull(Find("ExitDialog"));
	}

	[Fact]
	public void PlayOpensLevelSelection()
	{
		TapInMenu("Play");
		Assert.NotNull(Find("LevelSelection"));
	}

	[Fact]
	public void ExitQuits()
	{
		Load(1);
		Program.Do("key Escape");
		Program.Tap("Yes");
		Assert.EndsWith("Application.Quit\n", Log);
	}

	[Fact]
	public void MoreFunOpensTheMoreGamesAddress()
	{
		Assert.EndsWith("OpenURL https://example.com/more-games\n", TapInMenu("MoreFun"));
	}

	[Fact]
	public void FeedbackOpensMailAndMarksRated()
	{
		Assert.EndsWith("OpenURL mailto:support@example.com?subject=Feeback&body=\n", TapInMenu("Feedback"));
		Assert.Equal(1, Preferences.Instance.isRate);
	}

	[Fact]
	public void RateUsStoresTheRateTimeAndRateLaterUnmarks()
	{
		TapInMenu("Rate");
		Program.Tap("RateNow");
		// The rate time is stored as text three days ahead. A little time passes between storing
		// and reading it, so the gap comes out just under 3.
		TimeSpan ahead = DateTime.Parse(PlayerPrefs.GetString("Ratetime")) - DateTime.Now;
		Assert.InRange(ahead.TotalDays, 2.99, 3);
		Assert.Equal(1, Preferences.Instance.isRate);
		Assert.EndsWith("OpenURL https://example.com/rate\n", Log);
		Program.Tap("Rate");
		Program.Tap("Later");
		Assert.Equal(0, Preferences.Instance.isRate);
	}

	[Fact]
	public void RemoveAdsAsksTheStoreWhichAnswersUnpaid()
	{
		Assert.EndsWith("BuyItem remove_ads: not paid\nConsoliAds.LogEvent ButtonClick MainMenu RemoveAdsBtn 0\n", TapInMenu("RemoveAds"));
		// The store answers unpaid, so the flag stays 0.
		Assert.Equal(0, Preferences.Instance.RemoveAds);
	}

	[Fact]
	public void RestoreRestoresNothing()
	{
		Assert.EndsWith("RestoreTransactions: nothing restored\n", TapInMenu("Restore"));
		Assert.Equal(0, Preferences.Instance.RemoveAds);
	}

	[Fact]
	public void LevelSelectionLocksTheLevelsNotYetUnlocked()
	{
		// With two levels unlocked, Level3 is refused and its tap opens no loading screen.
		Preferences.Instance.Level = 2;
		Load(1);
		Program.Do("tap Play");
		Assert.True(Find("Level2").GetComponent<Button>().interactable);
		Assert.False(Program.Tap("Level3"));
		Assert.Null(Find("Loading"));
	}

	[Fact]
	public void PlayLevelShowsAdsThenLoadsTheLevelWhileTheBarFollows()
	{
		Load(1);
		Program.Do("tap Play");
		Program.Tap("Level1");
		Assert.EndsWith("HideBanner\nConsoliAds.ShowAd 1\nConsoliAds.LogScreen LevelSelection\n", Log);
		Assert.Equal((1, 1), (GameManager.Instance.CurrentLevel, GameManager.Instance.SessionStatus));
		Slider bar = Find("Bar").GetComponent<Slider>();
		// The bar is 0 at the tap, 0.3 after one frame and full after three, and the gameplay
		// scene appears on the next frame.
		Assert.Equal(0, bar.value);
		Program.Wait(Program.FrameTime);
		Assert.Equal(0.3f, bar.value, 3);
		Program.Wait(2 * Program.FrameTime);
		Assert.Equal(1, bar.value);
		Program.Wait(Program.FrameTime);
		Assert.NotNull(Find("GameController"));
	}

	[Fact]
	public void LevelSelectionBackLoadsTheSplashAndQuitQuits()
	{
		Load(1);
		Program.Tap("Play");
		// Quit only logs, so the level selection stays up and Back can still load the splash.
		Program.Tap("Quit");
		Assert.EndsWith("Application.Quit\n", Log);
		Program.Do("tap Back");
		Assert.NotNull(Find("Splash"));
	}
}
