/*
 * Drives the Game scene with the same click, press and wait commands a player types. It checks the
 * vehicle, camera, gas, coins, crash results, pause and scene changes through objects found by
 * path, label text, saved prefs and printed output. Every test begins with Start(true), either
 * directly or through Drive, so saved data starts empty. GameManager's static flags show whether a
 * run has started or ended, and Host.Frame steps single frames where a test must stop at an exact
 * moment.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Player;

public class GameTests
{
	/// <summary>
	/// SportsCar is the default because a first run leaves it equipped.
	/// </summary>
	static Transform Car(string vehicle = "SportsCar")
	{
		return Program.Find(vehicle + "/car").transform;
	}

	static void DriveUntilGameOver()
	{
		Do("press Gas");
		// Single frames let the loop stop on the frame the run ends, and the 1800-frame cap keeps
		// a run that never ends from hanging the test.
		for (int frame = 0; frame < 1800 && !GameManager.isGameOver; frame++) Host.Frame();
	}

	[Fact]
	public void TheEquippedVehicleIsActivatedFollowedAndDriven()
	{
		Start(true);
		// Vehicle 2 is the Motorcycle: only its car is active, the camera follows its body, and
		// the Gas button has no fixed message target.
		Prefs.SetVehicleEquipped(2);
		Do("click Play", "wait 0.6");
		Assert.True(Program.Find("Motorcycle/car").activeInHierarchy);
		Assert.False(Program.Find("SportsCar/car").activeInHierarchy);
		Assert.Same(Program.Find("Motorcycle/car/body").transform, GameObject.Find("FollowCam").GetComponent<SmoothFollow>().target);
		Assert.Null(GameObject.Find("Gas").GetComponent<UIButtonMessage>().target);
		Do("wait 1.5", "press Gas", "wait 1");
		Assert.True(Car("Motorcycle").position.x > 4);
		Assert.InRange(GameObject.Find("FollowCam").transform.position.x - Car("Motorcycle").position.x, 5, 10);
	}

	[Fact]
	public void TheGameReloadsWhenNoVehicleIsActiveAfterASecond()
	{
		Start(true);
		// Equipping the tank leaves no active vehicle, so by about a second later the manager is
		// destroyed and the Game scene is loaded again.
		Prefs.SetVehicleEquipped((int)VehicleType.Tank);
		Do("click Play", "wait 1");
		GameObject manager = GameObject.Find("GameManager");
		Do("wait 2");
		Assert.False(manager);
		Assert.Equal("Game", Host.scene);
	}

	[Fact]
	public void GasStartsTheRunTheSpeedStaysWithinMaxSpeedAndBrakeStopsIt()
	{
		Start(true);
		Prefs.SetHighScore(42);
		Do("click Play", "wait 2.5");
		Assert.Equal("42m", Text("bestGUI/best"));
		Assert.Equal("0m", Text("distanceGUI/distance"));
		Assert.False(GameManager.hasStarted);
		Do("press Gas", "wait 3");
		Assert.True(GameManager.hasStarted);
		float x = Car().position.x;
		Do("wait 1");
		// One second at full speed covers 19.5 to 20.01 units, and the distance label shows the
		// integer part of x, so x = 63.7 reads 63m.
		Assert.InRange(Car().position.x - x, 19.5f, 20.01f);
		Assert.Equal((int)Car().position.x + "m", Text("distanceGUI/distance"));
		Do("press Brake", "wait 2.1");
		x = Car().position.x;
		Do("wait 0.5");
		// After 2.1 s of braking, the car is fully still, so x is unchanged half a second later.
		Assert.Equal(x, Car().position.x);
	}

	[Fact]
	public void GasDrainsOnceStartedAndAnEmptyBarEndsTheRunOutOfGas()
	{
		Drive();
		UISlider bar = Program.Find("gasBarGUI/gasBar").GetComponent<UISlider>();
		Do("wait 2");
		Assert.Equal(1, bar.value);
		Do("press Gas", "wait 0.5", "press Brake", "wait 2");
		// The bar stays full until the run starts. Half a second of gas and two seconds of braking
		// leave 0.74 to 0.8, which is roughly 0.09 drained per second, so ten more seconds empty
		// it.
		Assert.InRange(bar.value, 0.74f, 0.8f);
		Do("wait 10");
		Assert.True(GameManager.isGameOver);
		Assert.Equal(GameOverType.OutOfGas, GameManager.gameOverType);
		Assert.Equal(0, Car().GetComponent<CarController2D>().MaxSpeed);
		string shown = Do("show");
		Assert.Contains("results_gameover_outOfGas: TweenPosition in", shown);
		Assert.DoesNotContain("results_gameover_crash", shown);
	}

	[Fact]
	public void AGasCanRefuelsMovesOnAheadAndFallsWhenTheCameraNears()
	{
		Drive();
		Transform can = GameObject.Find("GasCan").transform;
		float before = can.position.x;
		// The first can plays the gas sound, refills the tank past 150, and moves 135 to 185 units
		// ahead at y = 40.
		Assert.Contains("Play: gas", Do("press Gas", "wait 4.5"));
		Assert.True(Car().GetComponent<GasControl>().currentGasAmount > 150);
		Assert.Equal(40, can.position.y);
		Assert.InRange(can.position.x - before, 135, 185);
		Transform cam = GameObject.Find("FollowCam").transform;
		// The loop runs until the can leaves y = 40. At that point the camera is 60 to 80 units
		// away, and 1.2 s later the can rests between -2 and 0.
		for (int frame = 0; frame < 600 && can.position.y == 40; frame++) Host.Frame();
		Assert.InRange(Vector2.Distance(cam.position, can.position), 60, 80);
		Do("wait 1.2");
		Assert.InRange(can.position.y, -2, 0);
	}

	[Fact]
	public void CoinGroupsComeAheadWhileTheCarMovesAndPickedCoinsAreSaved()
	{
		Drive();
		GameObject[] coins = Host.objects.Where(o => o.name == "Coin(Clone)").ToArray();
		Assert.InRange(coins.Length, 4, 10);
		Assert.All(coins, c => Assert.True(c.transform.position.x > 60));
		Do("wait 8");
		// Eight seconds with the car standing still adds no coins.
		Assert.Equal(coins.Length, Count("Coin(Clone)"));
		// Each pickup prints one coin sound, so counting those lines gives the number picked.
		// Having more picked plus remaining than at first shows that new groups appeared.
		int picked = Regex.Matches(Do("press Gas", "wait 10"), "Play: coin").Count;
		Assert.Contains(coins, c => !c);
		Assert.Equal(picked.ToString(), Text("coinsGUI/coins"));
		Assert.Equal(picked, Prefs.GetCoins());
		Assert.True(picked + Count("Coin(Clone)") > coins.Length);
	}

	[Fact]
	public void CrashingIntoTheRockShowsTheResultsAndSavesAndReportsTheNewBest()
	{
		Drive();
		DriveUntilGameOver();
		Assert.Equal(GameOverType.Crash, GameManager.gameOverType);
		Do("wait 0.1");
		Assert.True(GameObject.Find("FollowCam").GetComponent<Camera>().orthographicSize < 20);
		Do("wait 1");
		string shown = Do("show");
		Assert.Contains("results_gameover_crash: TweenPosition in", shown);
		Assert.Contains("newBest: TweenScale in", shown);
		Assert.DoesNotContain("distanceGUI: TweenPosition in", shown);
		Assert.Contains("results_score/resultsDistance: distance: 246m", shown);
		// The crash at 246 m beats the empty best of 0, so it is saved, shown as newBest and
		// reported to the weekly board.
		Assert.Equal(246, Prefs.GetHighScore());
		Assert.Contains("(Week): 246", Do("click LeaderBoards"));
	}

	[Fact]
	public void ARunShortOfTheBestKeepsTheBest()
	{
		Start(true);
		Prefs.SetHighScore(1000);
		Do("click Play", "wait 2.5");
		DriveUntilGameOver();
		Do("wait 1");
		Assert.Equal(1000, Prefs.GetHighScore());
		Assert.DoesNotContain("newBest", Do("show"));
		Assert.Contains("no scores", Do("click LeaderBoards"));
	}

	[Fact]
	public void PauseFreezesTimeAfterAMomentAndResumeUndoesIt()
	{
		Drive();
		Do("click Pause", "wait 0.1");
		// Pause takes hold after a short delay: time still runs 0.1 s after the click and has
		// stopped by 0.3 s.
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		string shown = Do("wait 0.5", "show");
		Assert.Contains("pauseMenu: TweenPosition in", shown);
		Assert.DoesNotContain("distanceGUI: TweenPosition in", shown);
		shown = Do("click Resume", "wait 0.6", "show");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("pauseMenu: TweenPosition in", shown);
		Assert.Contains("distanceGUI: TweenPosition in", shown);
	}

	[Fact]
	public void RestartShowsTheAdAndReloadsAndTheShopReturnsToTheGame()
	{
		Drive();
		GameObject manager = GameObject.Find("GameManager");
		Assert.Contains("Chartboost: show interstitial Game Over", Do("click Pause", "wait 0.5", "click Restart", "wait 2.5"));
		Assert.False(manager);
		Assert.Equal("Game", Host.scene);
		Do("click Shop", "wait 2.5");
		Assert.Equal("Shop", Host.scene);
		Do("click Back", "wait 2.5");
		Assert.Equal("Game", Host.scene);
		Do("click MainMenu", "wait 2.5");
		Assert.Equal("MainMenu", Host.scene);
	}

	[Fact]
	public void TheBackgroundFollowsTheCamera()
	{
		Drive();
		Do("press Gas", "wait 3");
		float x = GameObject.Find("FollowCam").transform.position.x;
		// The texture offset follows 0.01 of the camera's x and the hills follow half of it, so a
		// camera x of 60 gives an offset near 0.6 and hills near 30.
		Assert.InRange(GameObject.Find("Background").GetComponent<Renderer>().material.mainTextureOffset.x - x * 0.01f, -0.01f, 0);
		Assert.InRange(GameObject.Find("Hills").transform.position.x - x * 0.5f, -1, 0);
		Renderer trees = GameObject.Find("Trees").GetComponent<Renderer>();
		Assert.Equal("front", trees.sortingLayerName);
		Assert.Equal(2, trees.sortingOrder);
	}
}
