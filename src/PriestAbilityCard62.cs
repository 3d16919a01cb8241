using UnityEngine;

/// <summary>
/// Card 62: a common Priest ability, cost 3. Its owner's first resource goes back to the hand, and
/// the next one is given up for 1 shadow energy on the hero. It can only be cast while the hand is
/// below its limit.
/// </summary>
public class PriestAbilityCard62 : SpecificCard {

	public PriestAbilityCard62() {
	}

	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return GameModel.HandCount() < GameModel.MaxHandSize();
	}
	
	public override void OnCast() {
		if (GameModel.ResourcesCount() > 0) {
			ShadowEraCard card = GameModel.GetResource(0);
			GameModel.RemoveResource(card);
			GameModel.AddHand(card);
		}
		if (GameModel.ResourcesCount() > 0) {
			ShadowEraCard card = GameModel.GetResource(0);
			GameModel.RemoveResource(card);
			if (card.gameObject != null) {
				GameObject.Destroy(card.gameObject);
			}
			ShadowEraCard hero = GameModel.GetHero();
			if (hero != null) {
				hero.SetShadowEnergy(hero.shadowEnergy + 1);
			}
		}
		UpdateHand();
		MoveCastCardToGraveyard();
	}
}
