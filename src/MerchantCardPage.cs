using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A Merchant page of single cards, twelve a page on PackManager's grid (BuyManager, SellManager).
/// A tap raises a card, as PackManager does with a pack, and the page draws what can be done with
/// it; tapping it again puts it back.
/// </summary>
public abstract class MerchantCardPage {
	
	private GameObject gameObject;
	private GameObject clickedLastCard;
	List<GameObject> cards = new List<GameObject>();
	private Vector3 firstPosition = new Vector3(0.0f, 0.0f, 0.0f);
	private List<int> store = new List<int>();
	
	const int MAX_CARD_PER_PAGE = 12;
	private int currentPage = 0;
	
	private bool blockedInput = false;
	
	public MerchantCardPage(GameObject _gameObject) {
		gameObject = _gameObject;
	}
	
	/// <summary>
	/// The cards the page shows, read again each time it opens and after each deal.
	/// </summary>
	protected abstract List<int> ReadStore();
	
	/// <summary>
	/// The price and the deal's button for the raised card, numbered index.
	/// </summary>
	protected abstract void DrawDeal(int index);
	
	/// <summary>
	/// Lays out one page of the cards on PackManager's grid, 4 columns by 3 rows.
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
	/// Once the raised card has arrived, what can be done with it stands beside it.
	/// </summary>
	private void DrawCardButtons() {
		if(clickedLastCard == null || sTween.IsMoving(clickedLastCard) || clickedLastCard.transform.position == firstPosition) {
			return;
		}
		Vector3 cardPosition = clickedLastCard.transform.position;
		cardPosition.x -= 17;
		Vector3 pos = Camera.mainCamera.WorldToScreenPoint(cardPosition);
		
		GUILayout.BeginArea(new Rect(pos.x, 0, Screen.width-pos.x, Screen.height));
		GUILayout.FlexibleSpace();
		DrawDeal(clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet);
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// After a deal: the cards are read again, so a card that is gone leaves the page.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
		clickedLastCard = null;
		store = ReadStore();
		currentPage = Mathf.Min(currentPage, MaxPage());
		DrawCards(currentPage);
	}
	
	public void OnGUI() {
		GameManager.GetGUISkin();
		
		if(!blockedInput) {
			DrawButtons();
		}
		DrawCardButtons();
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
	/// Opening the page reads the cards again; leaving it removes the cards and any raised card.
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
