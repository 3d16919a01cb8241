using UnityEngine;

/// <summary>
/// Card 69: an uncommon Priest ally with cost 4, attack 2 and health 5. It cannot attack, an
/// attack deals it at most 1 damage, and at the end of your turn the top card of your graveyard
/// goes to the bottom of your deck.
/// </summary>
public class PriestAllyCard69 : SpecificCard
{
    public PriestAllyCard69 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

	public override bool CanAttack (ShadowEraCard check) {
		return check != parent;
	}

	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent || !isCombatDamage || damage <= 1) return 0;
		return damage - 1;
	}

	/// <summary>
	/// The last card of the graveyard list is the one put there most recently.
	/// </summary>
	public override void OnTurnEnd () {
		int count = GameModel.GraveyardCount(parent.ownerSide);
		if (count == 0)
			return;
		ShadowEraCard card = GameModel.GetGraveyard(parent.ownerSide, count - 1);
		GameModel.RemoveGraveyard(card);
		GameModel.model.deck[parent.ownerSide].Insert(0, card);
	}
}
