using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Buy page of the Merchant screen: the cards the merchant has in stock
/// (GameManager.GetMerchantStore), twelve a page. A tap raises a card with its price and a BUY
/// button, as PackManager does with a pack; tapping it again puts it back.
/// </summary>
public class BuyManager : MerchantCardPage {
	
	public BuyManager(GameObject _gameObject) : base(_gameObject) {
	}
	
	protected override List<int> ReadStore() {
		return GameManager.GetMerchantStore();
	}
	
	/// <summary>
	/// Beside the raised card: its price, the merchant's stock and BUY. A card that the
	/// player can't pay for, or that none of the player's heroes can use, is refused with a message.
	/// </summary>
	protected override void DrawDeal(int index) {
		int price = GameManager.MerchantPrice(index);
		GUILayout.Box("Price: " + price + " gold\nThe merchant has " + GameManager.MerchantInventory(index));
		if(!Merchant.showingBuyCrystals) {
			if(GUILayout.Button("BUY - " + price, "red")) {
				if(!GameManager.isServerProcessing) {
					if(GameManager.GetPlayerMoney() < price) {
						HeaderMenu.ShowMessageOK("You don't have enough gold for this card.", null);
					}else if(!GameManager.CanBuyCard(index)) {
						HeaderMenu.ShowMessageOK("None of your heroes can use this card.", null);
					}else{
						GameManager.MerchantBuyCard(index, 1, this.OnOK);
					}
				}
			}
		}
	}
}
