/*
 * Opens the shop on a first run with a set number of coins, then checks buying and equipping
 * through button clicks, saved prefs, and label text and colors.
 */
using UnityEngine;
using Xunit;
using static Player;

public class ShopTests
{
	static void OpenShop(int coins)
	{
		Start(true);
		Prefs.SetCoins(coins);
		Do("click Shop", "wait 2.5");
	}

	[Fact]
	public void BuyingTakesThePriceAndAddsAndEquipsTheVehicle()
	{
		OpenShop(100);
		Assert.Equal("100", Text("Shop/coins"));
		Assert.Equal("100", Text("Motorcycle/price/Label"));
		Assert.Equal("[ Equipped ]", Text("SportsCar/button/buy/Label"));
		Do("click Motorcycle/button/buy");
		// The Motorcycle costs all 100 coins, joins the bought list as "1-2", becomes equipped and
		// hides its price.
		Assert.Equal(0, Prefs.GetCoins());
		Assert.Equal("0", Text("Shop/coins"));
		Assert.Equal("1-2", Prefs.GetPurchasedVehicles());
		Assert.Equal("[ Equipped ]", Text("Motorcycle/button/buy/Label"));
		Assert.Equal("Equip", Text("SportsCar/button/buy/Label"));
		Assert.False(Program.Find("Motorcycle/price").activeInHierarchy);
		Do("click Back", "wait 2.5", "click Play", "wait 2.5");
		Assert.True(Program.Find("Motorcycle/car").activeInHierarchy);
	}

	[Fact]
	public void TooFewCoinsChangeNothingAndABoughtVehicleIsEquipped()
	{
		OpenShop(249);
		// 249 coins are too few for the MonsterTruck, so nothing is spent or added.
		Assert.Contains("Not Enough Coins", Do("click MonsterTruck/button/buy"));
		Assert.Equal(249, Prefs.GetCoins());
		Assert.Equal("1", Prefs.GetPurchasedVehicles());
		Assert.Equal("Buy", Text("MonsterTruck/button/buy/Label"));
		Do("click Motorcycle/button/buy", "click SportsCar/button/buy");
		// Equipping the already bought SportsCar costs nothing: 249 - 100 leaves 149.
		Assert.Equal(1, Prefs.GetVehicleEquipped());
		Assert.Equal(149, Prefs.GetCoins());
		Assert.Equal("[ Equipped ]", Text("SportsCar/button/buy/Label"));
		Assert.Equal(new Color(1.0f, 0.65f, 0.11f), Program.Find("SportsCar/button/buy/Label").GetComponent<UILabel>().color);
		Assert.Equal("Equip", Text("Motorcycle/button/buy/Label"));
		Assert.Equal(new Color(0.58f, 0.33f, 0.89f), Program.Find("Motorcycle/button/buy/Label").GetComponent<UILabel>().color);
	}
}
