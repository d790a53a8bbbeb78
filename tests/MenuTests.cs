/*
 * Checks the main menu and the services it sets up: saved defaults, music, frame rate, rating
 * link, leaderboard sign-in, ads, the scene loader and button triggers. Tests start the program
 * with or without saved data, then read printed output, label text and counts of objects by name.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Player;

public class MenuTests
{
	[Fact]
	public void FirstRunWritesTheDefaultsAndLaterRunsKeepWhatWasSaved()
	{
		Start(true);
		// A first run saves 0 coins, a best of 0, vehicle 1 equipped and "1" as the bought list.
		// Start(false) keeps the values set after that.
		Assert.Equal(0, Prefs.GetCoins());
		Assert.Equal(0, Prefs.GetHighScore());
		Assert.Equal(1, Prefs.GetVehicleEquipped());
		Assert.Equal("1", Prefs.GetPurchasedVehicles());
		Prefs.SetCoins(30);
		Prefs.SetHighScore(12);
		Prefs.SetPurchasedVehicles("1-3");
		Start(false);
		Assert.Equal(30, Prefs.GetCoins());
		Assert.Equal(12, Prefs.GetHighScore());
		Assert.Equal("1-3", Prefs.GetPurchasedVehicles());
	}

	[Fact]
	public void MainMenuPlaysMusicRatesTheAppAndShowsTheBoard()
	{
		Assert.Contains("Play: menu music (loop)", Start(true));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.offroadmadness", Do("click RateApp"));
		Assert.Contains("Leaderboard bestdistance (Week): no scores", Do("click LeaderBoards"));
	}

	[Fact]
	public void LoaderCyclesItsDotsLoadsTheSceneOnceAndFadesOut()
	{
		Start(true);
		string sounds = Do("click Shop", "wait 0.2");
		Assert.Equal("loading.", Text("Loader/Label"));
		// The label gains a dot about every 0.35 s, and the Shop scene is already loaded while the
		// loader still shows.
		sounds += Do("wait 0.35");
		Assert.Equal("loading..", Text("Loader/Label"));
		Assert.Equal("Shop", Host.scene);
		GameObject shop = GameObject.Find("Shop");
		sounds += Do("wait 0.35");
		Assert.Equal("loading...", Text("Loader/Label"));
		sounds += Do("wait 0.9");
		// The loader is still up 0.9 s after its third dot and is gone 0.3 s later.
		Assert.Equal(1, Count("Loader"));
		Do("wait 0.3");
		Assert.Equal(0, Count("Loader"));
		Assert.True(shop);
		Assert.Equal(2, Regex.Matches(sounds, "Play: loader").Count);
		Do("click Back", "wait 2.5");
		Assert.Equal("MainMenu", Host.scene);
		Assert.Equal(1, Count("Sounds"));
	}

	[Fact]
	public void ASecondLoadWhileTheLoaderIsUpMakesNoSecondLoader()
	{
		Start(true);
		// Two loads in one step share one loader, and the later request, Shop, is the scene that
		// loads.
		Do("click Play", "click Shop");
		Assert.Equal(1, Count("Loader"));
		Do("wait 1");
		Assert.Equal("Shop", Host.scene);
	}

	[Fact]
	public void ButtonInvokeCallsItsFunctionWhenItsTriggerFires()
	{
		Start(true);
		UIButtonInvoke button = GameObject.Find("RateApp").GetComponent<UIButtonInvoke>();
		// With OnPress the function runs only on press, and with OnRelease only on release.
		button.trigger = UIButtonInvoke.Trigger.OnPress;
		Assert.Contains("Open URL", Do("press RateApp"));
		Assert.DoesNotContain("Open URL", Do("release RateApp"));
		button.trigger = UIButtonInvoke.Trigger.OnRelease;
		Assert.DoesNotContain("Open URL", Do("press RateApp"));
		Assert.Contains("Open URL", Do("release RateApp"));
		button.functionParam = "store";
		Assert.Contains("Open URL", Do("release RateApp"));
	}

	[Fact]
	public void TheLeaderboardSignsInOnceAndKeepsTheBestReported()
	{
		Start(true);
		Leaderboard board = Leaderboard.instance;
		Assert.True(Social.localUser.authenticated);
		Do("click Play", "wait 2.5", "click MainMenu", "wait 2.5");
		Assert.Same(board, Leaderboard.instance);
		Assert.Equal(1, Count("Leaderboard"));
		board.ReportScore(9);
		board.ReportScore(5);
		Assert.Contains("(Week): 9", Do("click LeaderBoards"));
		GameCenterManager.ReportScore(7.9f);
		Social.localUser.authenticated = false;
		GameCenterManager.ReportScore(70);
		// While signed out, reporting and showing the board do nothing. The word boundary after 7
		// checks that the 70 never appears, and 7.9 shows as 7.
		Assert.Equal("", Capture(GameCenterManager.ShowLeaderBoards));
		Social.localUser.authenticated = true;
		Assert.Matches("bestdistance 7\\b", Capture(GameCenterManager.ShowLeaderBoards));
	}

	[Fact]
	public void AdsAreSetUpOnceAndMoreGamesAreCachedAgainWhenClosed()
	{
		string start = Start(true);
		Assert.Contains("Chartboost: init app-id", start);
		Assert.Contains("Chartboost: cache interstitial Main Menu", start);
		Assert.Contains("Chartboost: cache interstitial Game Over", Do("click Play", "wait 2.5"));
		// Returning to the Game scene must not initialise the ad service again.
		Assert.DoesNotContain("init", Do("click MainMenu", "wait 2.5", "click Play", "wait 2.5"));
		Assert.Equal(1, Count("ChartboostController"));
		Assert.Equal("Chartboost: show more apps\nChartboost: cache more apps\n", Do("click MoreGames"));
	}
}
