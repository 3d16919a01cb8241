using UnityEngine;

/// <summary>
/// Hero ability giving the weapon +2 attack for the turn and, via the special case hook, discarding
/// one enemy hand card.
/// </summary>
public class DiscardWeaponHero : SpecificCard {
	bool usedAbility;
	
	public DiscardWeaponHero() {
	}

	public override void Init()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 27;
	}

	public override int AbilityCost() {
		return 3;
	}

	// "Rage of the Fallen Warrior: [Shadow/Cost 3] 27 Main Loyalty Cardback (As Hero) Your weapon gains +2/+2 for the rest of the turn..."
	public override bool CanUseAbility() {
		// Always usable, even with no weapon; the flag then still enables the discard.
		return true;
	}

	public override void OnTurnEnd() {
		// Flag is cleared before recomputing so the weapon loses the +2.
		usedAbility = false;
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
		}
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (usedAbility && card == GameModel.GetWeapon(parent)) {
			return 2;
		}
		return 0;
	}
	
	public override void OnUseAbility ()
	{
		usedAbility = true;
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
			DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3f);
		}
	}

	public override void OnSummoned(ShadowEraCard card) {
		// A weapon summoned after use picks up the +2 for the rest of the turn.
		if (usedAbility && card.cardType == CardTypeEnum.Weapon) {
			card.UpdateAttack();
		}
	}

	// "... Additionally your opponent fatigues for 1 card."
	public override void OnSpecialCase ()
	{
		if (usedAbility && GameModel.EnemyHandCount() > 0) {
			// In order not to break anything switch the cursides and then back
			int oldCurSide = GameModel.CurSide();
			// Current side switches to the owner so hand and graveyard calls resolve from its
			// viewpoint; it is restored afterwards.
			GameModel.SetCurSide(parent.ownerSide);
			
			// Randomly discard a card. Preferably wait until the next play Resource Refresh Phase since this reshuffles the deck.
			// Do not count stest tick in order to not break the record/playback feature
			int i = 0;
			// Index comes from a stored id instead of a random source, so replay picks the same
			// card; with 3 cards and id 1, (1+613)%3 is 2.
			if (GameManager.mid != 0)
				i = (GameManager.mid + 613) % GameModel.EnemyHandCount();
			else
				i = (GameManager.qid + 613) % GameModel.EnemyHandCount();
			
			ShadowEraCard card = GameModel.GetEnemyHand(i);
			GameModel.RemoveHand(card);
			// The discarded card is reassigned to the current side before entering the graveyard.
			card.ownerSide = GameModel.CurSide();
			GameModel.AddGraveyard(card);
			
			// Put back the cursides
			GameModel.SetCurSide(oldCurSide);
		}
	}

}
