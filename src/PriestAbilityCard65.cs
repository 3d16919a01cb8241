/// <summary>
/// Card 65: an uncommon Priest ability, cost 5. Every attachment is removed from its owner's
/// allies, and each of those allies gains 1 base attack for every attachment it lost.
/// </summary>
public class PriestAbilityCard65 : SpecificCard {

	public PriestAbilityCard65() {
	}

	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	
	public override void OnCast() {
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			int count = ally.attachedCards.Count;
			if (count > 0) {
				DoEffect("sfx/PriestBuff", ally, 3);
				ally.RemoveAttachCards();
				ally.baseAttack += count;
				ally.UpdateAttack();
			}
		}
		MoveCastCardToGraveyard();
	}
}
