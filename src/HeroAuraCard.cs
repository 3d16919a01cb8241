/*
 * Attaches itself to the current hero with no targeting step. CanCast refuses when the hero
 * already carries an attachment with the same card number and set, so at most one copy is
 * attached. Detatch unparents the card's object, drops it from the hero's attachment list and
 * destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

//thaundril wraith
//attaches to your hero; only one can be attached at a time
public class HeroAuraCard : SpecificCard {
	public HeroAuraCard () {
	}

	public override void Init()
	{
		parent.castCost = 5;
	}


	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast(){
		ShadowEraCard hero = GameModel.GetHero ();
		for (int j = 0; j < hero.attachedCards.Count; j++) {
			if (hero.attachedCards[j].cardNumber == parent.cardNumber && hero.attachedCards[j].cardSet == parent.cardSet){
				return false;
			}
		}
		return true;
	}

	public override void OnCast() {
		ShadowEraCard hero = GameModel.GetHero ();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);

		DoEffect ("sfx/PriestBuff", parent.attachedTo, 3.0f);
	}
	public override void Detatch() {
		if (parent.gameObject){
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard target = parent.attachedTo;
		target.attachedCards.Remove (parent);
		parent.DestroyCard ();
	}
}
