using UnityEngine;

/// <summary>
/// Card 91: a common Elemental ally with cost 2, attack 0 and health 2. It gets +1 attack for each
/// other copy of card 91 and each Crystals card 124 among its side's allies.
/// </summary>
public class CommonElementalAllyCard91 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 2;
      }

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent)
			return 0;
		int bonus = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally != parent && (ally.IsCardNumber(91, CardSet.Expansion) || ally.IsCardNumber(124, CardSet.Crystals)))
				bonus++;
		}
		return bonus;
	}

	/// <summary>
	/// A new ally may be one that counts. Losses are covered by DestroyCard, which recomputes the
	/// attack of every ally of the owner.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card) {
		parent.UpdateAttack();
	}
}
