using UnityEngine;

/// <summary>
/// Card 86 data: an uncommon Valnotec ally with cost 5, attack 4 and health 5.
/// </summary>
public class UncommonValnotecAllyCard86 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubType.Valnotec;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 5;
      }
}
