/*
 * Armor that is added to the items on cast and reports its owner's hero, and no other card, as a
 * protector.
 */
using UnityEngine;

public class ProtectorArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 2;
		parent.defense = 4;
	}

	override public void OnCast()
	{
		GameModel.AddItem(parent);
	}

	override public bool IsProtector(ShadowEraCard checkCard)
	{
		if (checkCard != GameModel.GetHero(parent))
			return false;

		return true;
	}
}
