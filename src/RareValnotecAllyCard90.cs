using UnityEngine;

/// <summary>
/// Card 90 data: a rare Valnotec ally with cost 6, attack 5 and health 5, and no subtype.
/// </summary>
public class RareValnotecAllyCard90 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 5;

	}
}
