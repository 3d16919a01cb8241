using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sell page of the Merchant screen: the cards of the player's library that the merchant deals in
/// (numbers 1 to 200 and 10001 to 10150, as GameManager.GetMerchantStore), each once, twelve a
/// page. A tap raises a
/// card with how many the player has and a SELL button for half the merchant's price; tapping it
/// again puts it back.
/// </summary>
public class SellManager {
	
	private GameObject gameObject;
	private GameObject clickedLastCard;
	List<GameObject> cards = new List<GameObject>();
	private Vector3 firstPosition = new Vector3(0.0f, 0.0f, 0.0f);
	private List<int> store = new List<int>();
	
	const int MAX_CARD_PER_PAGE = 12;
	private int currentPage = 0;
	
	private bool blockedInput = false;
	
	public SellManager(GameObject _gameObject) {
		gameObject = _gameObject;
	}
	
	/// <summary>
	/// The library's cards in number order, each once; foils and sleeves, which the merchant has
	/// no price for, are left out.
	/// </summary>
	private void BuildStore() {
		store = new List<int>();
		foreach(int card in GameManager.GetPlayerLibrary()) {
			if(((card >= 1 && card <= 200) || (card >= 10001 && card <= 10150)) && !store.Contains(card)) {
				store.Add(card);
			}
		}
		store.Sort();
	}
	
	/// <summary>
	/// Lays out one page of the library on PackManager's grid, 4 columns by 3 rows.
	/// </summary>
	public void DrawCards(int indexPage) {
		for(int i = 0; i < cards.Count; i++) {
			GameObject.Destroy(cards[i]);
		}
		cards.Clear();
		
		for(int i = indexPage * MAX_CARD_PER_PAGE; i < store.Count && i < (indexPage + 1) * MAX_CARD_PER_PAGE; i++) {
			int slot = i % MAX_CARD_PER_PAGE;
			GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
			card.transform.position = new Vector3(60 - (slot % 4) * 40, 1f, -60 + (slot / 4) * 60);
			BasicCard basicCard = card.GetComponent<BasicCard>();
			basicCard.SetCard(store[i]);
			basicCard.SetManager(gameObject);
			cards.Add(card);
		}
	}
	
	private int MaxPage() {
		return (store.Count > 0) ? (store.Count - 1) / MAX_CARD_PER_PAGE : 0;
	}
	
	private void DrawButtons() {
		int scale = GameManager.GetGUIScale();
		
		if(currentPage > 0) {
			if(GUI.Button(new Rect(45*scale, Screen.height/2-150*scale, 25*scale, 300*scale), "<", "button_box_arial")) {
				currentPage--;
				DrawCards(currentPage);
			}
		}
		if(currentPage < MaxPage()) {
			if(GUI.Button(new Rect(Screen.width - 70*scale, Screen.height/2-150*scale, 25*scale, 300*scale), ">", "button_box_arial")) {
				currentPage++;
				DrawCards(currentPage);
			}
		}
	}
	
	/// <summary>
	/// Once the raised card has arrived: how many the player has and SELL for half the price.
	/// </summary>
	private void DrawSellButtons() {
		if(clickedLastCard == null || sTween.IsMoving(clickedLastCard) || clickedLastCard.transform.position == firstPosition) {
			return;
		}
		Vector3 cardPosition = clickedLastCard.transform.position;
		cardPosition.x -= 17;
		Vector3 pos = Camera.mainCamera.WorldToScreenPoint(cardPosition);
		int index = clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet;
		int price = GameManager.MerchantPrice(index) / 2;
		
		GUILayout.BeginArea(new Rect(pos.x, 0, Screen.width-pos.x, Screen.height));
		GUILayout.FlexibleSpace();
		GUILayout.Box("You have " + GameManager.GetPlayerLibrary().FindAll(delegate(int c) { return c == index; }).Count + "\nThe merchant pays " + price + " gold");
		if(!Merchant.showingBuyCrystals) {
			if(GUILayout.Button("SELL - " + price, "red")) {
				if(!GameManager.isServerProcessing) {
					GameManager.MerchantSellCard(index, 1, this.OnOK);
				}
			}
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// After a sale: the library is read again, so a card sold to its last copy leaves the page.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
		clickedLastCard = null;
		BuildStore();
		currentPage = Mathf.Min(currentPage, MaxPage());
		DrawCards(currentPage);
	}
	
	public void OnGUI() {
		GameManager.GetGUISkin();
		
		if(!blockedInput) {
			DrawButtons();
		}
		DrawSellButtons();
	}
	
	public void OnMouseEnter(GameObject card) {}
	public void OnMouseOver(GameObject card) {}
	public void OnMouseDown(GameObject card) {}
	public void OnMouseDrag(GameObject card) {}
	
	/// <summary>
	/// A tap raises the card towards the camera and locks the page; tapping the same card again
	/// sends it back to its place.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		if(sTween.IsMoving(card) || Merchant.showingBuyCrystals) {
			return;
		}
		if(!blockedInput) {
			firstPosition = card.transform.position;
			card.transform.parent = Camera.mainCamera.transform;
			Vector3 pos = CameraControl.GetShowCardPos();
			pos.x = -20;
			sTween.moveTo(card, 0.5F, 0, pos);
			blockedInput = true;
			clickedLastCard = card;
		}else if(clickedLastCard == card) {
			card.transform.parent = null;
			sTween.moveTo(card, 0.5F, 0, firstPosition);
			blockedInput = false;
			clickedLastCard = null;
		}
	}
	
	/// <summary>
	/// A swipe turns the page, as the arrows do.
	/// </summary>
	public void OnSwipeLeft(float y) {
		if(!blockedInput && currentPage < MaxPage()) {
			currentPage++;
			DrawCards(currentPage);
		}
	}
	
	public void OnSwipeRight(float y) {
		if(!blockedInput && currentPage > 0) {
			currentPage--;
			DrawCards(currentPage);
		}
	}
	
	/// <summary>
	/// Opening the page reads the library again; leaving it removes the cards and any raised card.
	/// </summary>
	public void Play(bool isPlay) {
		if(isPlay) {
			OnOK();
		}else{
			for(int i = 0; i < cards.Count; i++) {
				GameObject.Destroy(cards[i]);
			}
			cards.Clear();
			blockedInput = false;
			clickedLastCard = null;
		}
	}
}
