/*
 * Buys or equips one vehicle type and then refreshes every listed ShopItem. A purchase needs coins
 * at least equal to price. It appends a dash and the vehicle's enum number to the stored purchased
 * list, deducts the price and equips the vehicle.
 */
using UnityEngine;

public class Shop : MonoBehaviour 
{
    public VehicleType vehicleType;
    public int price;
    public bool isPurchased;
    public bool isEquipped;
    public UILabel coinsGUI;
    public ShopItem[] shopItem;

    void Awake()
    {

    }

    void Start()
    {
        coinsGUI.text = Prefs.GetCoins().ToString();
    }

    void Back()
    {
        // Returns to the scene last saved in Prefs.lastScene, for example MainMenu.
        Loader.LoadLevel(Prefs.lastScene);
    }

    public void PurchaseItem()
    {
        int coins = Prefs.GetCoins();

        if (coins >= price)
        {
            string purchasedVehicles = Prefs.GetPurchasedVehicles();
            // For example, a stored "-0" with vehicle type 2 becomes "-0-2".
            Prefs.SetPurchasedVehicles(purchasedVehicles + "-" + (int)vehicleType);
            Prefs.SetCoins(Prefs.GetCoins() - price);
            Prefs.SetVehicleEquipped((int)vehicleType);
            RefreshItems();
            coinsGUI.text = Prefs.GetCoins().ToString();
        }
        else
        {
            print("Not Enough Coins");
        }
    }
    public void EquipItem()
    {
        if (!isEquipped)
        {
            Prefs.SetVehicleEquipped((int)vehicleType);
        }

        RefreshItems();
    }
    void RefreshItems()
    {
        for (int i = 0; i < shopItem.Length; i++)
        {
            // Each ShopItem updates its own status after the prefs change.
            shopItem[i].UpdateItemStatus();
        }
        print((int)vehicleType + "    " + price + "     isPurchased: " + isPurchased + "     isEquipped: " + isEquipped + "     purchased:" + Prefs.GetPurchasedVehicles() + "    equipped:" + Prefs.GetVehicleEquipped());
    }

}
