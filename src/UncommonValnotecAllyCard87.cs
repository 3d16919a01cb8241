using UnityEngine;

/// <summary>
/// Card 87 data: an uncommon Valnotec ally with cost 3, attack 3 and health 3.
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
}
