using System.Collections.Generic;

/// <summary>
/// Card 64: a common Priest ability, cost 4. Target enemy ally is put back on top of its original
/// owner's deck.
/// </summary>
public class PriestAbilityCard64 : SpecificCard {

	public PriestAbilityCard64() {
	}

	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies();
	}
	
	/// <summary>
	/// The ally is reset to its printed state first, as when it is sent back to a hand.
	/// </summary>
	public override void OnCast() {
		ShadowEraCard target = targets[0];
		target.ResetCard();
		GameModel.RemoveAlly(target);
		target.ownerSide = target.originalOwner;
		GameModel.AddDeck(target);
		MoveCastCardToGraveyard();
	}
}
