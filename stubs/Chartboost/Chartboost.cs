// Stand-in for the Chartboost ad service: prints what it caches and shows.
using System;

public class CBLocation
{
	public static readonly CBLocation GameMainMenu = new CBLocation("Main Menu");
	public static readonly CBLocation GameOver = new CBLocation("Game Over");
	readonly string name;

	CBLocation(string name)
	{
		this.name = name;
	}

	public override string ToString()
	{
		return name;
	}
}

public static class ChartboostAndroidManager
{
	public static Action<string> didFinishMoreAppsEvent;
}

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
	{
		Console.WriteLine("Chartboost: init " + appId);
	}

	public static void cacheInterstitial(CBLocation location)
	{
		Console.WriteLine("Chartboost: cache interstitial " + location);
	}

	public static void showInterstitial(CBLocation location)
	{
		// Only prints here, whereas the real service displays an interstitial ad at this location.
		Console.WriteLine("Chartboost: show interstitial " + location);
	}

	public static void cacheMoreApps()
	{
		Console.WriteLine("Chartboost: cache more apps");
	}

	/// <summary>The more-apps page closes at once, raising didFinishMoreAppsEvent.</summary>
	public static void showMoreApps()
	{
		Console.WriteLine("Chartboost: show more apps");
		if (ChartboostAndroidManager.didFinishMoreAppsEvent != null) ChartboostAndroidManager.didFinishMoreAppsEvent("More Apps");
	}
}
