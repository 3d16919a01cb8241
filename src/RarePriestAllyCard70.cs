using UnityEngine;

/// <summary>
/// Card 70: a rare Priest ally with cost 5, attack 2 and health 6. It gets +1 attack for each card
/// of its own side attached to it.
/// </summary>
public class RarePriestAllyCard70 : SpecificCard
{
    public RarePriestAllyCard70 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

	public override int GetAttackValueChange (ShadowEraCard card) {
		if (card != parent)
			return 0;
		int bonus = 0;
		for (int i = 0; i < parent.attachedCards.Count; i++) {
			if (parent.attachedCards[i].ownerSide == parent.ownerSide)
				bonus++;
		}
		return bonus;
	}

	/// <summary>
	/// Detaching cards recompute the host themselves only in some cases, so the count is refreshed
	/// here too.
	/// </summary>
	public override void OnCardDetached (ShadowEraCard detachedCard) {
		parent.UpdateAttack();
	}
}
