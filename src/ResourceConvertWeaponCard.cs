/*
 * Weapon whose special case turns up to two of the current side's resources with a nonzero card
 * number into card 0 for the owner.
 */
using UnityEngine;

public class ResourceConvertWeaponCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
	
	override public void OnSpecialCase()
	{
		int num = 0;
		for (int i = 0; i < GameModel.ResourcesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetResource(i);
			if (card.cardNumber != 0)
			{
				card.SetCard(0, parent.ownerSide);
				num++;
				// Returns after the second conversion: with three eligible resources, only the
				// first two change.
				if (num == 2)
				{
					return;
				}
			}
		}
	}
}
