using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sell page of the Merchant screen: the cards of the player's library that the merchant deals in
/// (numbers 1 to 200 and 10001 to 10150, as GameManager.GetMerchantStore), each once, twelve a
/// page. A tap raises a
/// card with how many the player has and a SELL button for half the merchant's price; tapping it
/// again puts it back.
/// </summary>
public class SellManager : MerchantCardPage {
	
	public SellManager(GameObject _gameObject) : base(_gameObject) {
	}
	
	/// <summary>
	/// The library's cards in number order, each once; foils and sleeves, which the merchant has
	/// no price for, are left out.
	/// </summary>
	protected override List<int> ReadStore() {
		List<int> store = new List<int>();
		foreach(int card in GameManager.GetPlayerLibrary()) {
			if(((card >= 1 && card <= 200) || (card >= 10001 && card <= 10150)) && !store.Contains(card)) {
				store.Add(card);
			}
		}
		store.Sort();
		return store;
	}
	
	/// <summary>
	/// Beside the raised card: how many the player has and SELL for half the price.
	/// </summary>
	protected override void DrawDeal(int index) {
		int price = GameManager.MerchantPrice(index) / 2;
		GUILayout.Box("You have " + GameManager.GetPlayerLibrary().FindAll(delegate(int c) { return c == index; }).Count + "\nThe merchant pays " + price + " gold");
		if(!Merchant.showingBuyCrystals) {
			if(GUILayout.Button("SELL - " + price, "red")) {
				if(!GameManager.isServerProcessing) {
					GameManager.MerchantSellCard(index, 1, this.OnOK);
				}
			}
		}
	}
}
