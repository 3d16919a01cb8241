/*
 * Builds a three-by-four grid of card objects for a pack shop. Page 0 shows twelve fixed entries
 * numbered 500 to 511, and later pages show packs fetched from the server into listPack. The
 * constructor draws page 0 at once and starts GetPackInDB, which parses the reply into PackageDeck
 * records and redraws page 0 when done. OnGUI draws the page arrows and, once a clicked card has
 * flown forward, a description box with a buy button. The blockedInput flag ties these together:
 * OnMouseUp sets it when a card is lifted, and the arrows stay hidden until the card is returned,
 * OnOK or OnBuy runs, or Play(false) clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PackManager{
		
	/// <summary>
	/// Object handed to every card through SetManager; it is set once in the constructor.
	/// </summary>
	private GameObject gameObject;
	/// <summary>
	/// Card currently lifted toward the camera. DrawBuyButtons reads its number and screen position
	/// from it, and a second click on this same card puts it back.
	/// </summary>
	private GameObject clickedLastCard;
	/// <summary>
	/// Card objects of the page on screen. DrawCards and Play(false) destroy all of them before
	/// clearing the list, so no card outlives its page.
	/// </summary>
	List<GameObject> cards = new List<GameObject>();
	List<int> buttonIndex = new List<int>();
	/// <summary>
	/// Grid position of the lifted card, recorded before it moves so it can be tweened back.
	/// DrawBuyButtons also waits until the card has left this spot.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0.0f, 0.0f, 0.0f);
	
	/// <summary>
	/// Packs parsed from the server, in reply order. Page p (counting from 1) shows the entries
	/// from index (p-1)*12 onward.
	/// </summary>
	public List<PackageDeck> listPack = new List<PackageDeck>();
	private List<PackageDeck> store;
	
	const int MAX_CARD_PER_PAGE = 12;
	/// <summary>
	/// DrawButtons recomputes maxPage from listPack.Count on every GUI pass; currentPage 0 is the
	/// fixed page.
	/// </summary>
	private int currentPage, maxPage;
	
	private bool blockedInput = false;
	private bool isDragged;
	
	/// <summary>
	/// One server pack record. Fields that are never set keep their defaults (0 or null).
	/// </summary>
	public class PackageDeck{
		public int 	  id;
		public int    price;	
		public string title;
		public string image;
		public string description;
		
		/// <summary>
		/// Splits on each ';' character and drops empty pieces, so fields joined by ';;;' come out
		/// in the order id, description, image, price. For example, "3;;;Two\nlines;;;img;;;250"
		/// with a literal backslash-n gives id 603, a two-line description, image "img" and price
		/// 250. A missing field or a non-number is caught and logged, and that field and the ones
		/// after it keep their defaults. An empty string skips parsing, so id stays 0.
		/// </summary>
		public PackageDeck(string data){
			if(data != string.Empty){
				string[] tempA = data.Split(";;;".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);	
				try{
					id          = 600 + int.Parse(tempA[0]);//id was fix in 600, because is displaying on different CardType
					description = separateCharacters(tempA[1]);
					image       = tempA[2];
					price 	    = int.Parse(tempA[3]);
				}catch(System.Exception e){
					Debug.LogError("ERROR: File PackManager - Class PackageDeck -\n"+e.Message);
				}
			}
		}
		
		/// <summary>
		/// Turns each two-character backslash-n sequence in the server text into a real line break,
		/// so the description box shows separate lines.
		/// </summary>
		string separateCharacters(string strDes){
			string strTemp;
			strTemp = strDes.Replace("\\n", "\n");
			return strTemp;
		}
	}
	
	/// <summary>
	/// Draws page 0 before any server data exists, since that page uses only fixed numbers. The
	/// coroutine runs on Merchant.Instance because this class has no base class and cannot start
	/// one itself.
	/// </summary>
	public PackManager(GameObject _gameObject) {
		gameObject = _gameObject;
		currentPage = 0;
		DrawCards(currentPage);
		
		Merchant.Instance.StartCoroutine(GetPackInDB());
	}
	
	/// <summary>
	/// Rebuilds the grid for one page. All current cards are destroyed first. Then up to twelve
	/// 'BasicCard' prefabs are placed row by row, in four columns at x 60, 20, -20 and -60, and in
	/// three rows at z -60, 0 and 60 on page 0, or -70, -10 and 50 on later pages.
	/// </summary>
	public void DrawCards(int indexPage) {
		for(int i = 0; i < cards.Count; i++) {
			GameObject.Destroy(cards[i]);
		}
		cards.Clear();
		buttonIndex.Clear();

		// Page 0 holds the fixed entries 500 to 511, which exactly fill the twelve grid slots.
		// Their text and price come from DrawBuyButtons, not from listPack.
		if(indexPage==0) {
			int count = 500;
			int maxCount = 512;
			
			for (int y = 1; y <=3; y++) {
				for (int x = 0; x <= 3; x++) {
					if (count < maxCount){
						GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
						BasicCard basicCard = card.GetComponent<BasicCard>();
						card.gameObject.transform.position = new Vector3(60 - (x * 40) - 0*2, 1f - 0*1f, (-120) + (y* 60) - 0*2);
						basicCard = card.GetComponent<BasicCard>();
						basicCard.SetCard(count);
						basicCard.SetManager(gameObject);
						
						cards.Add(card);
						count++;
					}
				}
			}
		}else{
			// Worked example with 30 packs: page 3 starts at index 24, and since 36 is more than
			// 30 the bound is 30, so six cards fill the first row and half of the second. On a
			// full page the bound lies past the range, but the twelve grid slots stop the loop at
			// index count+11.
			int count = ((indexPage-1) * MAX_CARD_PER_PAGE);
			int maxCount = ((count+MAX_CARD_PER_PAGE) <= listPack.Count) ? count + MAX_CARD_PER_PAGE + 1: listPack.Count;
			
			for (int y = 1; y <=3 ; y++) {
				for (int x = 0; x <= 3; x++) {
					if (count < maxCount){
						GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
						BasicCard basicCard = card.GetComponent<BasicCard>();
						card.gameObject.transform.position = new Vector3(60 - (x * 40) - 0*2, 1f - 0*1f, (-130) + (y* 60) - 0*2);
						basicCard = card.GetComponent<BasicCard>();
						// Cards on these pages carry the id from PackageDeck, which is offset by
						// 600. DrawBuyButtons later matches this number against listPack.
						basicCard.SetCard(listPack[count].id, listPack[count].image);
						basicCard.SetManager(gameObject);
						cards.Add(card);
						
						count++;
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Attaches a half-scaled 'HealNumber' prefab, offset from the card and parented to it, so it
	/// moves and is destroyed with the card. Numbers of 10 or more draw nothing.
	/// </summary>
	private void DrawNumberOfCard(GameObject card, int number) {
		if(number >= 10) {
			return;
		}
		
		Vector3 pos = card.transform.position;
		pos.x -= 14;
		pos.y += 1;
		pos.z -= 21;
		GameObject key = (GameObject) GameObject.Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
		key.transform.parent = card.transform;
		key.transform.localScale = new Vector3(0.5f, 1f, 0.5f);
		ShadowEraCard.SetNumber(key, number);
	}
	
	/// <summary>
	/// Draws the page arrows: page 0 gets only '&gt;', middle pages get both, and the last page
	/// gets only '&lt;'. Each click changes currentPage and redraws the grid.
	/// </summary>
	private void DrawButtons() {
		int scale = GameManager.GetGUIScale();

		Rect btnLeft = new Rect(45*scale, Screen.height/2-150*scale, 25*scale, 300*scale);
		Rect btnRight = new Rect(Screen.width - 45*scale-25*scale, Screen.height/2-150*scale, 25*scale, 300*scale);
		
		//if scale to 800x480
		if(Screen.width==480 || Screen.width==960) {
			btnLeft 			= new Rect(45*scale, Screen.height/2-150*scale, 25*scale, 300*scale);
			// On screens 480 or 960 wide, the arrow height is derived from a 480-high layout and
			// both arrows are recentred vertically.
			btnLeft.height		= 480*scale - Screen.height/2-150*scale;
			btnLeft.y			= (Screen.height - btnLeft.height)/2;
			
			btnRight.height 	= btnLeft.height;
			btnRight.y			= btnLeft.y;
		}
		
		GUIStyle buttonStyle = new GUIStyle();
		buttonStyle.stretchHeight = true;
		buttonStyle.stretchWidth = true;
		
		// Worked values: 12 packs give 12 % 12 == 0, so 0, then 1 after the increment. 13 packs
		// give 1, then 2. 0 packs give -1, and with maxPage below 1 no arrow is drawn. maxPage
		// therefore counts the pages after the fixed page 0.
		maxPage = (listPack.Count % MAX_CARD_PER_PAGE == 0) ? (listPack.Count / MAX_CARD_PER_PAGE) - 1 : listPack.Count / MAX_CARD_PER_PAGE;
		if(listPack.Count > 0)
			maxPage++;
		if(currentPage == 0 && maxPage >= 1) {
			if(GUI.Button(btnRight, ">", "button_box_arial")) {
				if(!blockedInput) {
					currentPage ++;
					DrawCards(currentPage);
				}
			}
		}else if(currentPage < maxPage && currentPage > 0) {
			if(GUI.Button(btnLeft, "<", "button_box_arial")) {
				if(!blockedInput) {
					currentPage --;
					DrawCards(currentPage);
				}
			}
			if(GUI.Button(btnRight, ">", "button_box_arial")) {
				if(!blockedInput) {
					currentPage ++;
					DrawCards(currentPage);
				}
			}
		}else if(currentPage == maxPage && currentPage > 0) {
			if(GUI.Button(btnLeft, "<", "button_box_arial")) {
				if(!blockedInput) {
					currentPage --;
					DrawCards(currentPage);
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Shows the description and the buy button only while input is blocked and the lifted card has
	/// finished its tween away from its grid spot, so nothing appears mid-flight or after the card
	/// is returned. The area starts at the card's left edge on screen, half of its 34-unit width
	/// left of its centre, and runs to the right side of the screen.
	/// </summary>
	private void DrawBuyButtons() {
		int scale = GameManager.GetGUIScale();
		if(blockedInput) {
			if(clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition) {
				float width = 34;

				Vector3 clickedLastCardPosition = clickedLastCard.transform.position;
				clickedLastCardPosition.x -= width/2;
				Vector3 pos = Camera.mainCamera.WorldToScreenPoint(clickedLastCardPosition);
				
				Rect buyRect = new Rect(pos.x, 0, Screen.width-pos.x, Screen.height);
				int index = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
				string descriptionPack = string.Empty;
				// Price 100 applies to the fixed entries 500 to 510. For server packs it is
				// replaced by the matching price; if no id matches, the text stays empty and the
				// price stays 100.
				int priceCost = 100;
				if(index == 500) {
					descriptionPack = "15 Card Booster Pack\n\nIncludes:\n10 common cards\n3 uncommon cards\n1 rare or epic card\n1 hero\n\n1 in 5 chance of a premium foil card";
				}else if(index == 501) {
						descriptionPack = "Human Warrior Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Warrior abilities\n5 Human abilities\n5 neutral abilities\n2 Human Warrior Heroes";
				}else if(index == 502) {
						descriptionPack = "Human Hunter Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Hunter abilities\n5 Human abilities\n5 neutral abilities\n2 Human Hunter Heroes";
				}else if(index == 503) {
						descriptionPack = "Human Mage Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Mage abilities\n5 Human abilities\n5 neutral abilities\n2 Human Mage Heroes";
				}else if(index == 504) {
						descriptionPack = "Human Priest Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Priest abilities\n5 Human abilities\n5 neutral abilities\n2 Human Priest Heroes";
				}else if(index == 505) {
						descriptionPack = "Human Rogue Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Human allies\n10 Rogue abilities\n5 Human abilities\n5 neutral abilities\n2 Human Rogue Heroes";
				}else if(index == 506) {
						descriptionPack = "Shadow Warrior Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Warrior abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Warrior Heroes";
				}else if(index == 507) {
						descriptionPack = "Shadow Hunter Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Hunter abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Hunter Heroes";
				}else if(index == 508) {
						descriptionPack = "Shadow Mage Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Mage abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Mage Heroes";
				}else if(index == 509) {
						descriptionPack = "Shadow Valnotec Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Valnotec abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Valnotec Heroes";
				}else if(index == 510) {
						descriptionPack = "Shadow Elemental Deck\n(Pre-constructed with common cards)\n\nIncludes:\n10 Shadow allies\n10 Elemental abilities\n5 Shadow abilities\n5 neutral abilities\n2 Shadow Elemental Heroes";
				}else{
					foreach(PackageDeck package in listPack){
						if(package.id == index) {
							descriptionPack = package.description;
							priceCost       = package.price;
							break;
						}
					}
				}
				
				GUILayout.BeginArea(buyRect);
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				// The box and button styles belong to the shared GUI skin, so their alignment is
				// saved and restored to leave other GUI drawn later unchanged.
				TextAnchor prevAlignment = GUI.skin.box.alignment;
				GUI.skin.box.alignment = TextAnchor.MiddleCenter;
				GUILayout.Box(descriptionPack);
				GUI.skin.box.alignment = prevAlignment;
				GUILayout.Space(-25);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				prevAlignment = GUI.skin.button.alignment;
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				// While the crystal purchase screen is shown, the buy button is hidden. A click is
				// ignored while the server is busy. When crystals are short, it opens that screen;
				// otherwise it sends the purchase with OnOK as the completion callback.
				if(!Merchant.showingBuyCrystals) {
					if(GUILayout.Button("BUY - "+priceCost+"   ", "red"))
					{
						if(!GameManager.isServerProcessing)
						{
							if(GameManager.GetPlayerShadowCrystals() < priceCost){
								Merchant.showingBuyCrystals = true;
							}else{
								GameManager.PurchasePack(index, this.OnOK);
							}
						}
					}
				}
					
				// A zero-sized layout rect gives the spot just after the buy button, and the
				// crystal icon is drawn shifted left and down from it.
				Rect aRect = GUILayoutUtility.GetRect(0, 0);
				aRect.x -= 49*scale;
				aRect.y += 15*scale;
				aRect.width = 16*scale;
				aRect.height = 16*scale;
				
				GUI.DrawTexture(aRect, Merchant.Instance.shadowCrystalTexture);
				
				GUI.skin.button.alignment = prevAlignment;
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			}
		}
	}
	
	public void OnBuy() {
		blockedInput = false;
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Called back by PurchasePack. It unblocks input and redraws the current page, which also
	/// destroys the lifted card.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Loads the GUI skin first so both button sets use it. The arrows are hidden while a card is
	/// lifted.
	/// </summary>
	public void OnGUI() {
		GameManager.GetGUISkin();
	
		if(!blockedInput) {
			DrawButtons();
		}
		DrawBuyButtons();
	}
	
	public void OnMouseEnter (GameObject card) {}
	public void OnMouseOver (GameObject card) {}
	public void OnMouseDown (GameObject card) {}
	public void OnMouseDrag (GameObject card) {}
	
	/// <summary>
	/// Handles three cases. A free click lifts a card toward the camera and blocks input, except
	/// entry 511, which opens the crystal purchase screen instead. Clicking the lifted card again
	/// after its tween sends it back and unblocks input. A release while isDragged is set tweens
	/// the card back to firstPosition. isDragged is reset at the end of every release.
	/// </summary>
	public void OnMouseUp (GameObject card) {
		if(!blockedInput && !isDragged && !Merchant.showingBuyCrystals){
			if(!sTween.IsMoving(card)) {
				int index = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
				
				if(index == 511) {
					Merchant.showingBuyCrystals = true;
				}else{
					firstPosition = card.transform.position;
					// Parenting the card to the camera keeps it in front of the view while it is
					// lifted; the return branch unparents it before tweening it back.
					card.transform.parent = Camera.mainCamera.transform;
					
					Vector3 pos = CameraControl.GetShowCardPos();
					pos.x = -20;
					sTween.moveTo(card, 0.5F, 0, pos);
					
					blockedInput = true;
					clickedLastCard = card;
				}
			}
		}else if(blockedInput && clickedLastCard == card) {
			if(!sTween.IsMoving(card)) {
				card.transform.parent = null;
				sTween.moveTo(card, 0.5F, 0, firstPosition);
				blockedInput = false;
			}
		}else if(!blockedInput && isDragged) {
			sTween.moveTo(card, 0.5F, 0, firstPosition);
		}
		isDragged = false;
	}
	
	public void OnSwipeLeft(float y) {}
	public void OnSwipeRight(float y) {}

	/// <summary>
	/// Passing true rebuilds the current page. Passing false destroys the cards and unblocks input,
	/// so a card lifted at that moment is simply removed.
	/// </summary>
	public void Play(bool isPlay) {
		if(isPlay) {
			DrawCards(currentPage);
		}else if(!isPlay) {
			for(int i = 0; i < cards.Count; i++) {
				GameObject.Destroy(cards[i]);
			}
			cards.Clear();
			blockedInput = false;
		}
	}
	
	void SetListPack(string str) {
	}
	
	/// <summary>
	/// Waits for the POST through GameManager.Instance, then reads the unescaped reply from
	/// postMessage. Only a reply containing ';;;' is parsed. It is split on each '#' character with
	/// empty pieces dropped, so records joined by '###' each become one PackageDeck, appended to
	/// listPack. Any other reply leaves listPack and the grid as they were.
	/// </summary>
	IEnumerator GetPackInDB() {
		string formData = "packs=db\n";
		
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("iap.php", formData));
		
		string str= WWW.UnEscapeURL(GameManager.Instance.postMessage);
			Debug.Log("*** Get All Packs");
			Debug.Log("DB: "+str);
		
		if(str.IndexOf(";;;") != -1) {
			string[] arrString = str.Split("###".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
			
			for(int i=0; i < arrString.Length; i++) {
				PackageDeck pack = new PackageDeck(arrString[i]);
				listPack.Add(pack);
			}
			blockedInput = false;
			// Redraws page 0 and unblocks input once the packs are loaded. Page 0 does not itself
			// depend on listPack, but this also drops any card lifted during the wait.
			DrawCards(0);
		}
	}
}
