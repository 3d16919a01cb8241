using UnityEngine;

/// <summary>
/// Card 95 data: an uncommon Elemental ally with cost 4, attack 2 and health 5.
/// </summary>
public class UncommonElementalAllyCard95 : SpecificCard
{
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
	}
}
