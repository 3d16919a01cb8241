using UnityEngine;

/// <summary>
/// Card 87: an uncommon Valnotec ally with cost 3, attack 3 and health 3. It has haste, and when it
/// enters play while its hero has shadow energy and the enemy has an item, the hero pays 1 shadow
/// energy to destroy the first enemy item.
/// </summary>
public class UncommonValnotecAllyCard87 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubType.Valnotec;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
      }

	/// <summary>
	/// Only a fresh summon counts, as for HasteGrantingCard.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card) {
		if (card != parent || parent.summonedAlready || !parent.justSummoned)
			return;
		if (GameModel.CheckCanUseHaste(parent))
			parent.SetExhausted(false);
		ShadowEraCard hero = GameModel.GetHero(parent);
		if (hero != null && hero.shadowEnergy > 0 && GameModel.ItemsCount(1 - parent.ownerSide) > 0) {
			hero.SetShadowEnergy(hero.shadowEnergy - 1);
			GameModel.GetItems(1 - parent.ownerSide, 0).Damage(99, 0, parent);
		}
	}
}
