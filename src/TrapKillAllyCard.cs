using UnityEngine;

//Llyanna's Pendant
//Trap - When played, place this card face-down, next to your Hero. When an opponent plays an Ally, destroy that card.
public class TrapKillAllyCard : SpecificCard {
	public TrapKillAllyCard () {
	}

	public override void Init()
	{
		parent.castCost = 3;
		parent.cardType = CardTypeEnum.Trap;
		parent.isPlayedFaceDown = true;
		parent.isItemCard = true;
	}

	public override void OnCast() {
		GameModel.AddItem (parent);
	}
	
	public override void OnSummoned(ShadowEraCard card){
		// Returns early for a card already summoned, so the trap fires only on a fresh summon.
		if (card.summonedAlready) {
			return;
		}

		// Ignores summons made during its owner's own turn.
		if (GameModel.CurSide() == parent.ownerSide) {
			return;
		}
		// Only a living enemy ally with no attachments triggers the trap; 99 damage destroys it,
		// and the trap then destroys itself.
		if (card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0  && card.attachedCards.Count == 0){
			card.Damage(99, 0.0f, GameModel.GetEnemyHero());
			parent.Damage (99);
		}
	}
}
