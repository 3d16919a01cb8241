using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Open-pack page of the Merchant screen: the cards of the pack just bought
/// (Merchant.openPackCards), laid face down. A tap turns a card face up; Update turns it over,
/// and its face shows once it stands on its edge. Merchant.openPackViewed keeps which cards are
/// face up, so the page shows them as they were when it is opened again.
/// </summary>
public class OpenPackManager {
	
	private GameObject gameObject;
	List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// Degrees each card still has to turn; 0 once it lies still.
	/// </summary>
	List<float> turning = new List<float>();
	
	const float TURN_SPEED = 540;
	
	public OpenPackManager(GameObject _gameObject) {
		gameObject = _gameObject;
	}
	
	/// <summary>
	/// Three rows of as many columns as the pack needs, spread over at most 160 units, so a deck
	/// of 32 cards fits where a booster of 15 does. A face-down card is drawn as card 0, the
	/// card back.
	/// </summary>
	private void DrawCards() {
		DestroyCards();
		int count = Merchant.openPackCards.Count;
		int columns = (count + 2) / 3;
		float step = (columns > 1) ? Mathf.Min(40, 160.0f / (columns - 1)) : 0;
		for(int i = 0; i < count; i++) {
			GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
			card.transform.position = new Vector3((columns - 1) * step / 2 - (i % columns) * step, 1f, -60 + (i / columns) * 60);
			BasicCard basicCard = card.GetComponent<BasicCard>();
			basicCard.SetCard(Merchant.openPackViewed[i] ? Merchant.openPackCards[i] : 0);
			basicCard.SetManager(gameObject);
			cards.Add(card);
			turning.Add(0);
		}
	}
	
	private void DestroyCards() {
		for(int i = 0; i < cards.Count; i++) {
			GameObject.Destroy(cards[i]);
		}
		cards.Clear();
		turning.Clear();
	}
	
	public void OnGUI() {
		GameManager.GetGUISkin();
		int g = GameManager.GetGUIScale();
		
		int turned = Merchant.openPackViewed.FindAll(delegate(bool viewed) { return viewed; }).Count;
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0, Screen.height - 60*g, Screen.width, 20*g), "Tap the cards to turn them over: " + turned + " of " + Merchant.openPackCards.Count);
		GUI.skin.label.alignment = TextAnchor.MiddleLeft;
	}
	
	public void OnMouseEnter(GameObject card) {}
	public void OnMouseOver(GameObject card) {}
	public void OnMouseDown(GameObject card) {}
	public void OnMouseDrag(GameObject card) {}
	
	/// <summary>
	/// A tap on a face-down card starts turning it; a card already face up stays as it is.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		int i = cards.IndexOf(card);
		if(i >= 0 && !Merchant.openPackViewed[i]) {
			Merchant.openPackViewed[i] = true;
			turning[i] = 180;
		}
	}
	
	public void OnSwipeLeft(float y) {}
	public void OnSwipeRight(float y) {}
	
	public void Play(bool isPlay) {
		if(isPlay) {
			DrawCards();
		}else{
			DestroyCards();
		}
	}
	
	/// <summary>
	/// Turns each turning card about its long side: up to its edge with the back showing, then
	/// back down with its face.
	/// </summary>
	public void Update() {
		for(int i = 0; i < cards.Count; i++) {
			if(turning[i] > 0) {
				turning[i] = Mathf.Max(0, turning[i] - TURN_SPEED * Time.deltaTime);
				BasicCard basicCard = cards[i].GetComponent<BasicCard>();
				if(turning[i] <= 90 && basicCard.cardNumberAndSet == 0) {
					basicCard.SetCard(Merchant.openPackCards[i]);
				}
				cards[i].transform.rotation = Quaternion.Euler(0, 0, (turning[i] > 90) ? 180 - turning[i] : turning[i]);
			}
		}
	}
}
