/// <summary>
/// Item that lasts until the end of the turn. While in play, its owner's allies get +1 attack,
/// opponents cannot defend against those allies, and cards on its side may use stealth. At turn end
/// the dying flag switches the attack bonus off, attack is recomputed for the allies, and the item
/// destroys itself.
/// </summary>
public class TemporaryAllyBuffItem : SpecificCard {
	bool dying = false;
		
	public TemporaryAllyBuffItem() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem(113, CardSet.Expansion);
	}

	public override void OnCast() {
		// Cleared before the recompute below so the +1 reaches allies already in play.
		dying = false;
        GameModel.AddItem(parent);        

	    for (int i = 0; i < GameModel.AlliesCount(); i++) 
			{ GameModel.GetAlly(i).UpdateAttack(); }    
    }

	public override bool CheckCanUseStealth(ShadowEraCard check) {
		if (check.ownerSide == parent.ownerSide) { return true; }
		else { return false; }
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (dying) { return 0; }
		if (card.ownerSide != parent.ownerSide) { return 0; }
		if (card.cardType != CardTypeEnum.Ally) { return 0; }

		return 1;
	}

	public override bool CanOpponentDefend(ShadowEraCard check) {
		if (check.ownerSide != parent.ownerSide) { return true; }
		if (check.cardType != CardTypeEnum.Ally) { return true; }

		return false;
	}

	public override void OnTurnEnd() {
		dying = true;
	    for (int i = 0; i < GameModel.AlliesCount(); i++) 
			{ GameModel.GetAlly(i).UpdateAttack(); }
		
		parent.Damage(99);
	}


}
