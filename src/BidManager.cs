using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Connects the card and GUI events of the auction screen to a BaseAuction.
/// </summary>
public class BidManager{
	private const int MAX_CARD_PER_PAGE = 15;	
	private List<int> store;
	private BaseAuction auction;
	public BidManager(GameObject _gameObject)
	{
		auction = new BaseAuction(_gameObject,Merchant.Instance);
	}
	// New OnGUI function
	/// <summary>
	/// Raises the GUI event.
	/// </summary>
	public void OnGUI() {
		GameManager.GetGUISkin();
		auction._OnGUI();		
	}
	
	//===========================================================
	//
	// EVENT HANDLING
	//	
	
	
	
	/// <summary>
	/// Raises the mouse enter event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseEnter(GameObject card) {
		
	}
	
	/// <summary>
	/// Raises the mouse over event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseOver(GameObject card) {
		
	}
	
	/// <summary>
	/// Raises the mouse down event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseDown(GameObject card) {
	}
	
	/// <summary>
	/// Raises the mouse drag event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseDrag(GameObject card) {
		
	}
	
	/// <summary>
	/// Raises the mouse up event.
	/// </summary>
	/// <param name='card'>
	/// Card.
	/// </param>
	public void OnMouseUp(GameObject card) {
		auction.OnMouseUp(card);
	}
	
	/// <summary>
	/// Raises the swipe left event.
	/// </summary>
	/// <param name='y'>
	/// The y coordinate.
	/// </param>
	public void OnSwipeLeft(float y) {
		
	}
	
	/// <summary>
	/// Raises the swipe right event.
	/// </summary>
	/// <param name='y'>
	/// The y coordinate.
	/// </param>
	public void OnSwipeRight(float y) {
		
	}
	//===========================================================
	
	/// <summary>
	/// Play the specified isPlay.
	/// </summary>
	/// <param name='isPlay'>
	/// Is play.
	/// </param>
	public void Play(bool isPlay) {
		if(isPlay)
		{
			// Joins library and deck into one list with each card id once, in first-seen order, as
			// the auction store.
			List<int> libraryDeck = new List<int>();
			foreach(int _card in GameManager.GetPlayerLibrary())
				{
					if(!libraryDeck.Contains(_card))
						libraryDeck.Add(_card);
				}
			foreach(int _card in GameManager.GetPlayerDeck())
				{
					if(!libraryDeck.Contains(_card))
						libraryDeck.Add(_card);
				
				}
			
			auction.store = libraryDeck;
			auction.DrawCards();
		}
		else if(!isPlay)
		{
			auction.DestroyCards();
		}
	
	}
}
