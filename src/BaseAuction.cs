using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The auction page: the player's cards (store, set by BidManager), fifteen a page, and the open
/// orders on auction (Bid, read from auction.php). A tap on one of the cards, or a click on an
/// order, picks that card; with a price in gold, PLACE BUY ORDER bids for one copy and PLACE SELL
/// ORDER offers one. When the page is made and after each order, Bid settles the orders whose
/// time has ended, and the account is read again for its gold and cards.
/// </summary>
public class BaseAuction {
	public List<int> store = new List<int>();
	private GameObject gameObject;
	private Merchant merchant;
	private List<GameObject> cards = new List<GameObject>();
	
	const int MAX_CARD_PER_PAGE = 15;
	private int currentPage = 0;
	private int selectedCard = 0;
	private string priceText = "";

	public BaseAuction(GameObject _gameObject, Merchant _merchant) {
		gameObject = _gameObject;
		merchant = _merchant;
		merchant.StartCoroutine(Settle());
	}

	/// <summary>
	/// Lays out one page of the store, 5 columns by 3 rows.
	/// </summary>
	public void DrawCards() {
		DestroyCards();
		currentPage = Mathf.Min(currentPage, MaxPage());
		for(int i = currentPage * MAX_CARD_PER_PAGE; i < store.Count && i < (currentPage + 1) * MAX_CARD_PER_PAGE; i++) {
			int slot = i % MAX_CARD_PER_PAGE;
			GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
			card.transform.position = new Vector3(80 - (slot % 5) * 40, 1f, -60 + (slot / 5) * 60);
			BasicCard basicCard = card.GetComponent<BasicCard>();
			basicCard.SetCard(store[i]);
			basicCard.SetManager(gameObject);
			cards.Add(card);
		}
	}

	public void DestroyCards() {
		for(int i = 0; i < cards.Count; i++) {
			GameObject.Destroy(cards[i]);
		}
		cards.Clear();
	}
	
	private int MaxPage() {
		return (store.Count > 0) ? (store.Count - 1) / MAX_CARD_PER_PAGE : 0;
	}

	public void _OnGUI() {
		int g = GameManager.GetGUIScale();
		
		if(currentPage > 0) {
			if(GUI.Button(new Rect(45*g, Screen.height/2-150*g, 25*g, 300*g), "<", "button_box_arial")) {
				currentPage--;
				DrawCards();
			}
		}
		if(currentPage < MaxPage()) {
			if(GUI.Button(new Rect(Screen.width/2, Screen.height/2-150*g, 25*g, 300*g), ">", "button_box_arial")) {
				currentPage++;
				DrawCards();
			}
		}
		
		GUILayout.BeginArea(new Rect(Screen.width/2 + 40*g, 40*g, Screen.width/2 - 60*g, Screen.height - 80*g));
		GUILayout.Label("On auction:");
		DrawOrders(Bid.Instance.listBuyer, "WANTED");
		DrawOrders(Bid.Instance.listSeller, "FOR SALE");
		if(selectedCard != 0) {
			GUILayout.Label("Card " + selectedCard + ", price in gold:");
			priceText = GUILayout.TextField(priceText);
			if(!GameManager.isServerProcessing) {
				if(GUILayout.Button("PLACE BUY ORDER")) {
					merchant.StartCoroutine(PlaceOrder(true));
				}
				if(GUILayout.Button("PLACE SELL ORDER")) {
					merchant.StartCoroutine(PlaceOrder(false));
				}
			}
		}
		GUILayout.EndArea();
	}
	
	/// <summary>
	/// One button an open order; clicking it picks the order's card.
	/// </summary>
	private void DrawOrders(List<Orderer> orders, string side) {
		foreach(Orderer order in orders) {
			if(!order.isDone) {
				if(GUILayout.Button(side + " card " + order.Card + ": " + order.qty + " at " + order.price + " gold, " + order.Name, "button_box")) {
					int.TryParse(order.Card, out selectedCard);
				}
			}
		}
	}

	public void OnMouseUp(GameObject card) {
		selectedCard = card.GetComponent<BasicCard>().cardNumberAndSet;
	}
	
	/// <summary>
	/// Puts an order for one copy of the picked card on auction (auction.php action=AddOrder);
	/// the server holds the bid's gold or the offered card. A refusal is shown as it comes.
	/// </summary>
	private IEnumerator PlaceOrder(bool isBuy) {
		int price;
		if(!int.TryParse(priceText, out price) || price <= 0) {
			HeaderMenu.ShowMessageOK("Please enter a price in gold.", null);
			yield break;
		}
		string formData = "action=AddOrder\nbuy=" + (isBuy ? "1" : "0") + "\ncard=" + selectedCard + "\nqty=1\nprice=" + price + "\n";
		HeaderMenu.DisplayServerMessage(true);
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
		HeaderMenu.DisplayServerMessage(false);
		string message = GameManager.Instance.postMessage;
		if(message.StartsWith("OK")) {
			yield return merchant.StartCoroutine(Settle());
		}else if(!message.StartsWith("KO")) {
			HeaderMenu.ShowMessageOK(message, null);
		}
	}
	
	/// <summary>
	/// Reads the orders, settles those whose time has ended against the server's date, reads them
	/// again, and refreshes the account.
	/// </summary>
	private IEnumerator Settle() {
		Bid bid = Bid.Instance;
		yield return bid.StartCoroutine(bid.GetOrderCommand());
		yield return bid.StartCoroutine(bid.GetSysDate());
		yield return bid.StartCoroutine(bid.ExecuteTransaction());
		yield return bid.StartCoroutine(bid.GetOrderCommand());
		GameManager.LoginRefresh();
	}
}
