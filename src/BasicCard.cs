/*
 * Shows one card and forwards its mouse events. Each mouse handler passes its event to the manager
 * object by SendMessage, along with this card's GameObject. SetCard(int) decodes the number into a
 * set, an id and a foil flag. It then picks the front texture from the card asset bundle or
 * Resources, adds a foil mask, and shows stat number textures from ShadowEraCard data.
 * SetCard(int, string) loads the front by name from the bundle. SetTextureFromURL downloads it
 * instead.
 */
using UnityEngine;
using System.Collections;

public class BasicCard : MonoBehaviour {
	/// <summary>
	/// Encoded number: 510000 and up is a sleeve, 10000 and up is an expansion card, and below that
	/// is the base set. An added 1000 marks a foil.
	/// </summary>
	public int cardNumberAndSet;
	public GameObject manager;
	
	// Use this for initialization
	public void Start () {
	}
	
	/// <summary>
	/// Each handler does nothing until SetManager has supplied a target.
	/// </summary>
	private void OnMouseDown() {
		if(manager) {
			manager.SendMessage("OnMouseDown", gameObject);
		}
	}
	
	private void OnMouseUp() {
		if(manager) {
			manager.SendMessage("OnMouseUp", gameObject);
		}
	}
	
	private void OnMouseOver() {
		if(manager) {
			manager.SendMessage("OnMouseOver", gameObject);
		}
	}
	
	private void OnMouseEnter() {
		if(manager) {
			manager.SendMessage("OnMouseEnter", gameObject);
		}
	}
	/// <summary>
	/// Sets the manager.
	/// </summary>
	/// <param name='mgr'>
	/// Mgr.
	/// </param>
	public void SetManager(GameObject mgr) {
		manager = mgr;
	}
	
	public void SetCard(int theCardNumberAndSet) {
		cardNumberAndSet = theCardNumberAndSet;
		gameObject.name = "Card " + cardNumberAndSet;
		
		// Set attack, health and card art
		Transform tfAttack = transform.Find("attack");
		// Stat and foil overlays are hidden first, so reusing this object for another card does
		// not leave old values showing.
		tfAttack.gameObject.active = false;
		
		Transform tfHealth = transform.Find("health");
		tfHealth.gameObject.active = false;
		
		Transform tfCardFront = transform.Find("Card Front");
		Transform tfCardBack = transform.Find("Card Back");
		
		Transform tfFoil = transform.Find("Foil");
		tfFoil.gameObject.active = false;
		
		Texture texture;
		
		CardSet currentExpansionSet = CardSet.Crystals;
		if (cardNumberAndSet >= 510000) {
			currentExpansionSet = CardSet.Sleeves;
		}
		else if (cardNumberAndSet >= 10000) {
			currentExpansionSet = CardSet.Expansion;
		}

		int gameWalletCardID = cardNumberAndSet;
		
		bool isFoil = false;
		
		//trim off the 510,000 if it exists
		if (gameWalletCardID >= 510000) {
			gameWalletCardID -= 510000;
		}
	
		if (gameWalletCardID > 10000) {
			gameWalletCardID -= 10000;
		}
		
		if (gameWalletCardID > 1000) {
			gameWalletCardID -= 1000;
			isFoil = true;
		}
		
		if (tfCardFront) {
			string texPath;
			  
			if (currentExpansionSet == CardSet.Sleeves) 
			{
				// {0:000} pads the id to three digits, so 7 becomes "007".
				texPath = string.Format("back{0:000}", gameWalletCardID);	
			}
			else if (currentExpansionSet == CardSet.Crystals)
			{
				texPath = string.Format("se{0:000}", gameWalletCardID);
			}
			else {
				texPath = string.Format("ex{0:000}", gameWalletCardID);
			}
		
			// Ids -1 and 0 show the shared card-back material instead of a front.
			if (gameWalletCardID == -1 || gameWalletCardID == 0) {
				tfCardFront.renderer.sharedMaterial = tfCardBack.renderer.sharedMaterial;
			} 
			else if(gameWalletCardID <500)
			{
			  
				texture = GameManager.cardAssetBundle.Load(texPath) as Texture;
				tfCardFront.renderer.material.mainTexture = texture;
			}
            else if (gameWalletCardID >= 500)
            {
                // Ids of 500 and above use the sepack material from Resources. At exactly 500 it
                // keeps that material's own texture. Above 500 the offset picks a deck texture, so
                // 503 gives "cards/sedeck03". Both cases return before foil or stats.
                tfCardFront.renderer.material = (Material)Resources.Load("cards/sepack_mat", typeof(Material));
                if (gameWalletCardID == 500)
                {
                    return;
                }
                else
                {
                    texPath = string.Format("cards/sedeck{0:00}", gameWalletCardID - 500);
                    texture = Resources.Load(texPath) as Texture;
                    tfCardFront.renderer.material.mainTexture = texture;
                    return;
                }
              

            }

		}
		
		// For a foil, the front gets the "f" texture and the foil overlay takes the "fm" texture
		// as its _Mask.
		if (isFoil && tfFoil) {
			tfFoil.gameObject.active = true;
			Texture t;
			string path_f;
			string path_fm;
			if (currentExpansionSet == CardSet.Crystals) 
			{
				path_f = string.Format("se{0:000}f", gameWalletCardID);
				path_fm = string.Format("se{0:000}fm", gameWalletCardID);
			}
			else {
				path_f = string.Format("ex{0:000}f", gameWalletCardID);
				path_fm = string.Format("ex{0:000}fm", gameWalletCardID);
			}
			
			t = GameManager.cardAssetBundle.Load(path_f) as Texture;
			tfCardFront.renderer.material.mainTexture = t;
			Texture t2 = GameManager.cardAssetBundle.Load(path_fm) as Texture;
			tfFoil.renderer.material.SetTexture("_Mask", t2);
		}
		
		// Sleeves carry no stats, so they stop here.
		if (currentExpansionSet == CardSet.Sleeves) {
			return;
		}
		// add attack,health or durability
		ShadowEraCard thisCard = new ShadowEraCard(gameWalletCardID, currentExpansionSet, 0);
	
		// Stat images are number textures under "cards/numbers/". Hero and Ally show health. Ally
		// and Weapon show attack.
		if (thisCard.cardType == CardTypeEnum.Hero || thisCard.cardType == CardTypeEnum.Ally) {
			tfHealth.gameObject.active = true;
			string bgpath = "cards/numbers/" + thisCard.curHealth;
			Texture bg = Resources.Load(bgpath) as Texture;
			tfHealth.renderer.material.mainTexture = bg;
		}
		
		if (thisCard.cardType == CardTypeEnum.Ally || thisCard.cardType == CardTypeEnum.Weapon) {
			tfAttack.gameObject.active = true;
			string bgpath = "cards/numbers/" + thisCard.attack;
			Texture bg = Resources.Load(bgpath) as Texture;
			tfAttack.renderer.material.mainTexture = bg;
		}
		
		// A weapon's durability reuses the health slot, but only below 40.
		if (thisCard.cardType == CardTypeEnum.Weapon && thisCard.durability < 40) {
			tfHealth.gameObject.active = true;
			string bgpath = "cards/numbers/" + thisCard.durability;
			Texture bg = Resources.Load(bgpath) as Texture;
			tfHealth.renderer.material.mainTexture = bg;
		}
		
		// Armor shows durability in the attack slot and defense in the health slot.
		if (thisCard.cardType == CardTypeEnum.Armor) {
			tfAttack.gameObject.active = true;
			string bgpath = "cards/numbers/" + thisCard.durability;
			Texture bg = Resources.Load(bgpath) as Texture;
			tfAttack.renderer.material.mainTexture = bg;
		
			tfHealth.gameObject.active = true;
			string bgpath2 = "cards/numbers/" + thisCard.defense;
			Texture bg2 = Resources.Load(bgpath2) as Texture;
			tfHealth.renderer.material.mainTexture = bg2;
		}
	}
	
	public void SetCard(int cardNo, string image_url) {

		cardNumberAndSet = cardNo;
		gameObject.name = "Card " + cardNo;
		
		// Set attack, health and card art
		Transform tfAttack = transform.Find("attack");
		tfAttack.gameObject.active = false;
		
		Transform tfHealth = transform.Find("health");
		tfHealth.gameObject.active = false;
		
		Transform tfFoil = transform.Find("Foil");
		tfFoil.gameObject.active = false;
		
		Transform tfCardFront = transform.Find("Card Front");
		Transform tfCardBack = transform.Find("Card Back");
		
		// The front starts as the card back, so a missing bundle texture, or a card number of -1
		// or 0, leaves the back showing.
		tfCardFront.renderer.sharedMaterial = tfCardBack.renderer.sharedMaterial;
		
		if (cardNo == -1 || cardNo == 0) 
		{

		} 
		else
		{

			Texture texture = GameManager.cardAssetBundle.Load(image_url) as Texture;
			if(texture != null)
			{
				tfCardFront.renderer.material.mainTexture = texture;
			}

		}
	}
	
	/// <summary>
	/// Waits for the download, then switches the front to the sepack material. If no texture came
	/// back, the front falls back to the card-back material.
	/// </summary>
	IEnumerator SetTextureFromURL(string image_url) {
		
		WWW www = new WWW(image_url);
		yield return www;
		
		Transform tf = transform.Find("Card Front");
		if(tf)
		{  
			tf.renderer.material = (Material)Resources.Load("cards/sepack_mat", typeof(Material));
			if(www.texture == null)
			{
				Transform cardBack = transform.Find("Card Back");
				tf.renderer.sharedMaterial = cardBack.renderer.sharedMaterial;
				
			}
			else
				tf.renderer.material.mainTexture = www.texture;
		}
	
		
		
	}
}
