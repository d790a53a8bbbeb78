/*
 * Static wrapper over the CryptoPlayerPrefs keys for coins, best distance, the equipped vehicle
 * and the purchased-vehicle string, plus a last-scene value kept only in memory. SetStartPrefs
 * resets the stored values once, while the first-run flag still reads 0, and then sets the flag to
 * 1 so later launches keep their progress.
 */
using UnityEngine;

public class Prefs : MonoBehaviour
{
	public static string lastScene = "MainMenu";
	
	public static void SetStartPrefs()
    {
		if (CryptoPlayerPrefs.GetInt("isFirstRun") == 0)
		{
			CryptoPlayerPrefs.SetInt("isFirstRun", 1);
			
			ResetPrefs();
		}
    }

    /// <summary>
    /// Can also be called on its own, and it leaves the first-run flag unchanged.
    /// </summary>
    public static void ResetPrefs()
    {
		SetCoins(0);
        SetHighScore(0);
        // Starts with the SportsCar (1) equipped and listed as the only purchased entry. Coins and
        // best are 0.
        SetVehicleEquipped((int)VehicleType.SportsCar);
        SetPurchasedVehicles("1");
    }
    
	public static void SetCoins(int val)
    {
		CryptoPlayerPrefs.SetInt("coins", val);
    }

    public static int GetCoins()
    {
		return CryptoPlayerPrefs.GetInt("coins");
    }

    public static void SetHighScore(int val)
    {
		CryptoPlayerPrefs.SetInt("highscore", val);
    }

    public static int GetHighScore()
    {
		return CryptoPlayerPrefs.GetInt("highscore");
    }

    public static void SetVehicleEquipped(int index)
    {
		CryptoPlayerPrefs.SetInt("VehicleEquipped", index);
    }

    public static int GetVehicleEquipped()
    {
		return CryptoPlayerPrefs.GetInt("VehicleEquipped");
    }

    public static void SetPurchasedVehicles(string val)
    {
		CryptoPlayerPrefs.SetString("vehiclesPurchased", val);
    }

    public static string GetPurchasedVehicles()
    {
		return CryptoPlayerPrefs.GetString("vehiclesPurchased");
    }
}
