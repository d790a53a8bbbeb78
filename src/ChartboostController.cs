/*
 * Keeps a single persistent ad controller across scenes. On its first Awake it initializes the
 * Android ad SDK and pre-caches both a main-menu interstitial and the more-apps page. It exposes
 * static show and cache calls, and it re-caches the more-apps page whenever the SDK reports that
 * page finished.
 */
using UnityEngine;

public class ChartboostController:MonoBehaviour
{
	public static ChartboostController instance;
	public string chartBoostAppID;
	public string chartBoostAppSignature;
	public string chartBoostAppID_android;
	public string chartBoostAppSignature_android;
	
	void Awake()
	{
		// A later copy destroys itself before initializing, so initialization runs only for the
		// first instance.
		if (instance)
		{
			Destroy(gameObject);
			return;
		}	
		DontDestroyOnLoad(gameObject);
		instance = this;
		InitChartBoost();
	}
	
	void OnEnable()
	{
		ChartboostAndroidManager.didFinishMoreAppsEvent += CacheMoreApps;
	}
	
	void OnDisable()
	{
		ChartboostAndroidManager.didFinishMoreAppsEvent -= CacheMoreApps;
	}
	
	void InitChartBoost()
	{
		ChartboostAndroid.init(chartBoostAppID_android,chartBoostAppSignature_android,true);
		CacheAds(CBLocation.GameMainMenu);
		CacheMoreApps(string.Empty);
	}
	
	public static void ShowMoreGames()
	{
		ChartboostAndroid.showMoreApps();
	}
	
	public static void CacheMoreApps(string e)
	{
		ChartboostAndroid.cacheMoreApps();
	}
	public static void ShowAds(CBLocation location)
    {
		ChartboostAndroid.showInterstitial(location);
    }
	
	public static void CacheAds(CBLocation location)
    {
		ChartboostAndroid.cacheInterstitial(location);
    }
}
