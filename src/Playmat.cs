/*
 * Places the cards of both sides on the table and keeps the deck, resource and graveyard counters
 * on the playmat current. The static Location and Rotation methods take a side (0 or 1) and a
 * card's index in a pile, and return a local position or Euler rotation built from pile sizes and
 * flags in GameModel. Several of them, and Update, switch GameModel's current side to read another
 * side's data and then restore it, so the current side is the same before and after each call.
 */
using UnityEngine;

public class Playmat : MonoBehaviour {
	
	// 0 - player playmat
	// 1 - enemy playmat
	public int playerSide;
	
	// numbers
	public GameObject deck0; //hundreds
	public GameObject deck1; //tens
	public GameObject deck2; //singles
	
	/// <summary>
	/// Two digit slots for the graveyard count, filled by Update.
	/// </summary>
	public GameObject graveyard0;
	public GameObject graveyard1;
	
	/// <summary>
	/// Five character slots for the resource counter. Update fills them from one array, so the
	/// current side's available/total readout can use all five.
	/// </summary>
	public GameObject resources0;
	public GameObject resources1;
	public GameObject resources2;
	public GameObject resources3;	
	public GameObject resources4; //summoning amount		
	
	/// <summary>
	/// Static and shared by every Playmat. It is set from Gameplay.Instance in Start, so OnMouseUp
	/// needs some Playmat's Start to have run first.
	/// </summary>
	private static Gameplay game;
	
	void Start() {
		game = Gameplay.Instance;		
	}
	
	void OnMouseUp() {
		//if clicked on the playmat, cancel the last card action
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			game.CardClick(null);
	}
	
	// returns the location where the player's hero should be
	public static Vector3 HeroLocation(int side) {
		Vector3 v = new Vector3();
				
		// Only x and z are set and y stays 0. Side 0 sits at z -69 and side 1 at z -235.
		v.x = 93;
		
		if (side == 0)
			v.z = -69;
		else
			v.z = -235;
			
		return v;
	}
	
	/// <summary>
	/// Returns the table position of card i of a side's hand, using the hand size to pick a fan
	/// layout. The size comes from the current side's count when side is current, and from the
	/// enemy count otherwise.
	/// </summary>
	public static Vector3 HandLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		//stacking order used when the hand is not shown face up
		int[] order8 = new int[]{3, 6, 4, 2, 1, 0, 5, 7};
		int[] order7 = new int[]{3, 6, 4, 2, 1, 0, 5};
		int[] order6 = new int[]{3, 4, 2, 1, 0, 5};
		int[] order5 = new int[]{3, 4, 2, 1, 0};
		int[] order4 = new int[]{3, 2, 0, 1};
		int[] order3 = new int[]{2, 0, 1};
		
		//x and z offsets of each card, per hand size
		int[] xOffsets8 = new int[]{60, 43, 26, 9, -9, -26, -43, -60};
		// Each x/z pair spreads cards from +x to -x, and z grows toward both ends so the fan
		// curves. Side 1 subtracts the z offset instead of adding it.
		int[] zOffsets8 = new int[]{16, 9, 4, 1, 1, 4, 9, 16};
		int[] xOffsets7 = new int[]{60, 40, 20, 0, -20, -40, -60};
		int[] zOffsets7 = new int[]{16, 7, 2, 0, 2, 7, 16};
		int[] xOffsets6 = new int[]{60, 36, 12, -12, -36, -60};
		int[] zOffsets6 = new int[]{16, 7, 2, 2, 7, 16};
		int[] xOffsets5 = new int[]{60, 30, 0, -30, -60};
		int[] zOffsets5 = new int[]{16, 4, 0, 4, 16};
		int[] xOffsets4 = new int[]{45, 15, -15, -45};
		int[] zOffsets4 = new int[]{5, 0, 0, 5};
		int[] xOffsets3 = new int[]{30, 0, -30};
		int[] zOffsets3 = new int[]{4, 0, 4};
		int[] xOffsets2 = new int[]{15, -15};
		int[] zOffsets2 = new int[2];
		int[] xOffsets1 = new int[1];
		int[] zOffsets1 = new int[1];
		
		int[] xOffsets;
		int[] zOffsets;
		
		int count;
		if (side == GameModel.CurSide())
			count = GameModel.HandCount();
		else
			count = GameModel.EnemyHandCount();
		
		// The hand is face up for side 0 unless observing, and for either side when the local
		// player name is *Tester.
		bool faceUp = false;
		if (side == 0 && !GameManager.mpIsObserving)
			faceUp = true;
		if (GameManager.Instance.playerName == "*Tester")
			faceUp = true;
		
		// When face down, i is replaced by its entry in the order table, and that new index drives
		// both the fan slot and the stack height below. Example: five face-down cards, i = 0 maps
		// to 3, giving side 0 x = -31 - 30 = -61, y = 1.5 and z = 26 + 4 = 30. Two-card and
		// one-card hands are never remapped, and any other count, zero included, falls to the
		// one-card table.
		if (count == 8) {
			xOffsets = xOffsets8;
			zOffsets = zOffsets8;
			if (!faceUp)
				i = order8[i];
		}
		else if (count == 7) {
			xOffsets = xOffsets7;
			zOffsets = zOffsets7;
			if (!faceUp)
				i = order7[i];
		}
		else if (count == 6) {
			xOffsets = xOffsets6;
			zOffsets = zOffsets6;
			if (!faceUp)
				i = order6[i];
		}
		else if (count == 5) {
			xOffsets = xOffsets5;
			zOffsets = zOffsets5;
			if (!faceUp)
				i = order5[i];
		}
		else if (count == 4) {
			xOffsets = xOffsets4;
			zOffsets = zOffsets4;
			if (!faceUp)
				i = order4[i];
		}
		else if (count == 3) {
			xOffsets = xOffsets3;
			zOffsets = zOffsets3;
			if (!faceUp)
				i = order3[i];
		}
		else if (count == 2) {
			xOffsets = xOffsets2;
			zOffsets = zOffsets2;
		}
		else {
			xOffsets = xOffsets1;
			zOffsets = zOffsets1;
		}
		
		v.x = -31;
		
		//offset for each card
		v.y = 0.5f*i;
		
		if (side == 0)
			v.z = 26;
		else
			v.z = -330;
		
		// Side 1 lies across the table, so its curve bends the other way along z.
		if (side == 0) {
			v.x += xOffsets[i];
			v.z += zOffsets[i];
		}
		else {
			v.x += xOffsets[i];
			v.z -= zOffsets[i];
		}
		
		return v;
	}
	
	/// <summary>
	/// Returns the Euler rotation of card i of a side's hand, using the same face-up rule and index
	/// remapping as HandLocation. It reads the hand size by switching the current side to side and
	/// restores it before returning.
	/// </summary>
	public static Vector3 HandRotation(int side, int i) {
		//stacking order used when the hand is not shown face up
		int[] order8 = new int[]{3, 6, 4, 2, 1, 0, 5, 7};
		int[] order7 = new int[]{3, 6, 4, 2, 1, 0, 5};
		int[] order6 = new int[]{3, 4, 2, 1, 0, 5};
		int[] order5 = new int[]{3, 4, 2, 1, 0};
		int[] order4 = new int[]{3, 2, 0, 1};
		int[] order3 = new int[]{2, 0, 1};
		
		//angle of each card, per hand size
		int[] angles8 = new int[]{-35, -25, -15, 5, 0, 5, 15, 25, 35};
		int[] angles7 = new int[]{-30, -20, -10, 0, 10, 20, 30};
		int[] angles6 = new int[]{-25, -15, -5, 5, 15, 25};
		int[] angles5 = new int[]{-30, -15, 0, 15, 30};
		int[] angles4 = new int[]{-15, -5, 5, 15};
		int[] angles3 = new int[]{-15, 0, 15};
		int[] angles2 = new int[]{-5, 5};
		int[] angles1 = new int[1];
		
		int[] angles;
		
		int savedSide = GameModel.CurSide();
		GameModel.SetCurSide(side);
		int count = GameModel.HandCount();
		
		bool faceUp = false;
		if (side == 0 && !GameManager.mpIsObserving)
			faceUp = true;
		if (GameManager.Instance.playerName == "*Tester")
			faceUp = true;
		
		if (count == 8) {
			angles = angles8;
			if (!faceUp)
				i = order8[i];
		}
		else if (count == 7) {
			angles = angles7;
			if (!faceUp)
				i = order7[i];
		}
		else if (count == 6) {
			angles = angles6;
			if (!faceUp)
				i = order6[i];
		}
		else if (count == 5) {
			angles = angles5;
			if (!faceUp)
				i = order5[i];
		}
		else if (count == 4) {
			angles = angles4;
			if (!faceUp)
				i = order4[i];
		}
		else if (count == 3) {
			angles = angles3;
			if (!faceUp)
				i = order3[i];
		}
		else if (count == 2) {
			angles = angles2;
		}
		else {
			angles = angles1;
		}
		
		Vector3 v = new Vector3();
		
		// Side 0 gets the fan angle on y. When it is observed by anyone but *Tester, the card is
		// also turned 180 on y and x. Side 1 mirrors the angle and adds 180 on y with x at 180.
		// When GameModel lets the enemy hand be seen, or for *Tester, x is 0 and only the mirrored
		// angle remains.
		if (side == 0) {
			v.y = angles[i];
			if (GameManager.mpIsObserving && GameManager.Instance.playerName != "*Tester") {
				v.y += 180;
				v.x = 180;
			}
		}
		else {
			v.y = -angles[i] + 180;
			v.x = 180;
			if (GameModel.CanEnemyViewEnemyHand() || GameManager.Instance.playerName == "*Tester") {
				v.x = 0;
				v.y = -angles[i];
			}
		}
		
		GameModel.SetCurSide(savedSide);
		
		return v;
	}
	
	/// <summary>
	/// Cards run from x = 34 toward negative x in steps of 34. Above five cards the step shrinks to
	/// 167 / count (integer division), so seven items step 23 and the last sits at 34 - 6*23 =
	/// -104, near the -102 a fifth card reaches at the default step.
	/// </summary>
	public static Vector3 ItemsLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		int x = -34; //default offset
		
		int count;
		if (side == GameModel.CurSide())
			count = GameModel.ItemsCount();
		else
			count = GameModel.EnemyItemsCount();
		
		if (count > 5)
			x = -167/count; //reduce offset if too many
	
		v.x = 34 + x*i;
		
		//offset for each card
		v.y = 0.5f*i;
			
		if (side == 0)
			v.z = -36;
		else
			v.z = -267;
			
		return v;
	}
	
	/// <summary>
	/// Switches the current side to side so GetItems(i) reads that side's items. Items played face
	/// down are turned 180 on z, then the side is restored.
	/// </summary>
	public static Vector3 ItemsRotation(int side, int i) {
		Vector3 v = new Vector3(0,0,0);
		
		int savedSide = GameModel.CurSide();
		GameModel.SetCurSide(side);		
		if (GameModel.GetItems(i).isPlayedFaceDown)
			v.z = 180;
		GameModel.SetCurSide(savedSide);
		
		return v;
	}
	
	/// <summary>
	/// Same spacing rule as ItemsLocation, counting allies, on the row at z -98 for side 0 and -204
	/// for side 1.
	/// </summary>
	public static Vector3 AlliesLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		int x = -34; //default offset
		
		int count;
		if (side == GameModel.CurSide())
			count = GameModel.AlliesCount();
		else
			count = GameModel.EnemyAlliesCount();
		
		if (count > 5)
			x = -167/count; //reduce offset if too many
	
		v.x = 34 + x*i;
		
		//offset for each card
		v.y = 0.5f*i;
			
		if (side == 0)
			v.z = -98;
		else
			v.z = -204;
			
		return v;
	}
	
	/// <summary>
	/// Every resource card shares one x and z and only rises 0.5 per card, so the pile is a single
	/// stack.
	/// </summary>
	public static Vector3 ResourcesLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		v.x = -168;
	
		//offset for each card
		v.y = 0.5f*i;
			
		if (side == 0)
			v.z = 27;
		else
			v.z = -330;
			
		return v;
	}
	
	/// <summary>
	/// Deck cards stack 0.2 apart, tighter than the 0.5 of the other piles.
	/// </summary>
	public static Vector3 DeckLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		v.x = 90; //default offset
		
		//offset for each card
		v.y = 0.2f*i;
			
		if (side == 0)
			v.z = 26;
		else
			v.z = -330;
			
		//if this card is the top of the deck and we should display it,
		//display it
		int savedSide = GameModel.CurSide();
		// The top-card check uses side 0's deck count, whichever side is current.
		int deckCount = GameModel.DeckCount(0);
		GameModel.SetCurSide(0);
		// Side 0's top card is lifted to the 0.5 spacing when GameModel, read as side 0, allows
		// viewing it and the player isn't observing. In a 30-card deck that puts card 29 at y 14.5
		// instead of 5.8.
		if (side == 0 && i == deckCount-1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving) {
			v.y = 0.5f*i;
		}
		GameModel.SetCurSide(savedSide);
			
		return v;
	}
	
	/// <summary>
	/// Uses the same top-card test as DeckLocation. The card passing it gets no rotation, while
	/// every other deck card is turned 180 on z.
	/// </summary>
	public static Vector3 DeckRotation(int side, int i) {
		bool flipped = false;
		
		int savedSide = GameModel.CurSide();
		int deckCount = GameModel.DeckCount(0);
		GameModel.SetCurSide(0);
		if (side == 0 && i == deckCount-1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving) {
			flipped = true;
		}
		GameModel.SetCurSide(savedSide);
		
		if (!flipped)
			return new Vector3(0, 0, 180);
		else
			return new Vector3(0, 0, 0);
	}
	
	public static Vector3 GraveyardLocation(int side, int i) {
		Vector3 v = new Vector3();
		
		v.x = -168;
	
		//offset for each card
		v.y = 0.5f*i;
			
		if (side == 0)
			v.z = -66;
		else
			v.z = -236;
			
		return v;
	}
	
	/// <summary>
	/// Reads side's graveyard size by switching sides, then turns every card 180 on z except the
	/// top two. Example: with five cards, i = 0..2 give 5 - i &gt;= 3 and are turned, while i = 3
	/// and 4 are not.
	/// </summary>
	public static Vector3 GraveyardRotation(int side, int i) {		
		int savedSide = GameModel.CurSide();
		GameModel.SetCurSide(side);
		int graveCount = GameModel.GraveyardCount();
		GameModel.SetCurSide(savedSide);
		
		if (graveCount - i >= 3)
			return new Vector3(0, 0, 180);
		else
			return new Vector3(0, 0, 0);
	}
	
	void Update() {
		// Playmats without deck counter objects skip all counter updates.
		if (deck0 == null)
			return;
		
		//deck counter	
		int[] numDigits = new int[6];
		// Every count below is read with the current side set to this mat's playerSide, and the
		// side is restored at the end.
		int savedSide = GameModel.CurSide();
		GameModel.SetCurSide(playerSide);
		// Digits fill from slot 0, so a short number is left-aligned and the unused slots get -1.
		// A count of 7 gives 7,-1,-1, 42 gives 4,2,-1 and 137 gives 1,3,7.
		if (GameModel.DeckCount() == 0) {
			numDigits[0] = -1;
			numDigits[1] = -1;
			numDigits[2] = -1;
		}
		else if (GameModel.DeckCount() < 10) {
			numDigits[0] = GameModel.DeckCount() % 10;
			numDigits[1] = -1;
			numDigits[2] = -1;
		}
		else if (GameModel.DeckCount() < 100) {
			numDigits[0] = GameModel.DeckCount() / 10;
			numDigits[1] = GameModel.DeckCount() % 10;
			numDigits[2] = -1;
		}
		else {
			int tmpCount = GameModel.DeckCount();
			numDigits[0] = tmpCount / 100;
			tmpCount -= numDigits[0]*100;
			numDigits[1] = tmpCount / 10;
			numDigits[2] = tmpCount % 10;
		}
				
		ShadowEraCard.SetNumber(deck0, numDigits[0]);
		ShadowEraCard.SetNumber(deck1, numDigits[1]);
		ShadowEraCard.SetNumber(deck2, numDigits[2]);
		
		//resource counters
		for (int i = 0; i < numDigits.Length; i++)
			numDigits[i] = -1;
		
		// The available/total readout appears only on the mat of the side that was current before
		// the switch, and the slash takes its own slot. For example, 3 of 7 gives 3,/,7, 4 of 12
		// gives 4,/,1,2 and 11 of 12 gives 1,1,/,1,2. The other mat shows the total alone.
		if (playerSide == savedSide) {
						
			int curSummonCount = GameModel.availableMana;
			int totalResourceCount = GameModel.ResourcesCount();
			
			if (totalResourceCount == 0) {				
			}
			else if (totalResourceCount < 10) {
				numDigits[0] = curSummonCount;
				numDigits[1] = 47; // '/'
				numDigits[2] = totalResourceCount;				
			}
			else if (totalResourceCount >= 10 && curSummonCount < 10) {
				numDigits[0] = curSummonCount;
				numDigits[1] = 47; // '/'
				numDigits[2] = totalResourceCount / 10;
				numDigits[3] = totalResourceCount % 10;
			}
			else {
				numDigits[0] = curSummonCount / 10;
				numDigits[1] = curSummonCount % 10;
				numDigits[2] = 47; // '/'
				numDigits[3] = totalResourceCount / 10;
				numDigits[4] = totalResourceCount % 10;
			}
		} else {
			
			if (GameModel.ResourcesCount() == 0) {				
			}
			else if (GameModel.ResourcesCount() < 10) {
				numDigits[0] = GameModel.ResourcesCount();
			}
			else {
				numDigits[0] = GameModel.ResourcesCount()/10;
				numDigits[1] = GameModel.ResourcesCount()%10;
			}
		}
				
		ShadowEraCard.SetNumber(resources0, numDigits[0]);
		ShadowEraCard.SetNumber(resources1, numDigits[1]);
		ShadowEraCard.SetNumber(resources2, numDigits[2]);
		ShadowEraCard.SetNumber(resources3, numDigits[3]);	
		ShadowEraCard.SetNumber(resources4, numDigits[4]);	
		
		//graveyard counter
		if (GameModel.GraveyardCount() == 0) {
			numDigits[0] = -1;
			numDigits[1] = -1;
		}
		else if  (GameModel.GraveyardCount() < 10) {
			numDigits[0] = GameModel.GraveyardCount();
			numDigits[1] = -1;
		}
		else {
			numDigits[0] = GameModel.GraveyardCount()/10;
			numDigits[1] = GameModel.GraveyardCount()%10;
		}
			
				
		// The graveyard digits follow the same left-aligned scheme with two slots: 0 shows nothing
		// and 15 gives 1,5.
		ShadowEraCard.SetNumber(graveyard0, numDigits[0]);
		ShadowEraCard.SetNumber(graveyard1, numDigits[1]);
		
		// Undoes the side switch made before the deck counter.
		GameModel.SetCurSide(savedSide);
	}
}
