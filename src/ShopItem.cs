/*
 * Represents one vehicle in the shop. Start finds its child price and status labels, shows the
 * price, and marks the item purchased if its vehicle number is in the saved list. Purchase copies
 * this item's data onto the shared Shop, then buys or equips through it and refreshes the display.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
	
	public Shop 		shop;
	
	public VehicleType 	vehicleType;
	public int 			price;
	
	public GameObject	priceHolder;
	public UILabel 		priceGUI; 
	public UILabel		purchasedStatusGUI;
	
	public bool			isPurchased;
	public bool 		isEquipped;

	void Start() {
		priceGUI 			= transform.FindChild("price/Label").GetComponent<UILabel>();
		purchasedStatusGUI 	= transform.FindChild("button/buy/Label").GetComponent<UILabel>();
		priceHolder			= transform.FindChild("price").gameObject;
		priceGUI.text 		= price.ToString();
		
		CheckPurchased();
	}
	
	private void CheckPurchased() {
		string		purchased		= Prefs.GetPurchasedVehicles();
		// Indexing "-" yields the dash char, so a saved "1-3" splits into "1" and "3" and matches
		// the SportsCar and MonsterTruck items.
		string[] 	s 				= purchased.Split("-"[0]);
		
		for(int i = 0; i < s.Length; ++i) {
			if(int.Parse(s[i]) == (int)vehicleType) {
				isPurchased = true;
				
				UpdateItemStatus();
			}
		}
	}
	
	public void UpdateItemStatus() {
		if(isPurchased) {
			purchasedStatusGUI.text = Prefs.GetVehicleEquipped() == (int)vehicleType ? "[ Equipped ]" : "Equip";
			
			priceHolder.SetActive(false);
		}
		
		if(Prefs.GetVehicleEquipped() == (int)vehicleType) {
			purchasedStatusGUI.color = new Color(1.0f, 0.65f, 0.11f);
			
			isEquipped = true;
		} else {
			purchasedStatusGUI.color = new Color(0.58f, 0.33f, 0.89f);
			
			isEquipped = false;
		}
	}
	
	public void Purchase() {
		if(Prefs.GetVehicleEquipped() == (int)vehicleType) {
			shop.isEquipped = true;
		} else {
			shop.isEquipped = false;
		}
		
		shop.vehicleType 	= vehicleType;
		shop.price 			= price;
		shop.isPurchased 	= isPurchased;
		
		if(!isPurchased) {
			shop.PurchaseItem();
			
			// Rereads the saved list instead of assuming success, so isPurchased turns true only
			// once the purchase appears there.
			CheckPurchased();
		} else {
			shop.EquipItem();
			
			UpdateItemStatus();
		}
	}
}
