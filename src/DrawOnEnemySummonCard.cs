/*
 * Defines a shadow ally that reacts when an opposing card with summonedAlready set is summoned. If
 * its owner's hand is below the maximum, its hero gains one shadow energy and the owner draws one
 * card.
 */
using UnityEngine;

public class DrawOnEnemySummonCard : SpecificCard {
	public DrawOnEnemySummonCard() {}
	
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		
		parent.usableBy = UsableBy.Shadow;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Electric;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	public override void OnCast() {
		GameModel.AddAlly(parent);
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (!card.summonedAlready) return;
		
		if (card.ownerSide == parent.ownerSide) return;
		
		// A full hand skips both rewards, the energy as well as the draw.
		if (GameModel.HandCount(parent.ownerSide) >= GameModel.MaxHandSize(parent.ownerSide)) return;
		
		GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy + 1);
		GameModel.Draw(parent.ownerSide);
	}
}
