/*
 * Keeps a static coin count, loaded from Prefs on Start; AddCoins raises both that count and the
 * stored total.
 */
using UnityEngine;

public class CoinsManager : MonoBehaviour {
	
	public static int coins = 0;
	public static UILabel coinsGUI;
	public UILabel coinsLabel;
	void Start ()
	{
		coinsGUI = coinsLabel;
		coins = Prefs.GetCoins();
		UpdateGUI();
	}
	
	static void UpdateGUI ()
	{
		// Needs coinsGUI, which only Start assigns.
		coinsGUI.text = coins.ToString();
	}
	
	public static void AddCoins (int val)
	{
		coins += val;
		Prefs.SetCoins(Prefs.GetCoins() + val);
		UpdateGUI();
	}
}
