using UnityEngine;

/// <summary>
/// Base attack 0 is what the card 91 test starts from; its bonuses are added on top of it.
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
}
