/*
 * Armor whose defense rises by 1 at each turn start. At a turn end with defense exactly 5 (four
 * starts after casting at 1), it deals 99 damage to every enemy ally and then to itself.
 */
using UnityEngine;

public class GrowingArmorCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 6;
		parent.defense = 1;
	}
	
	override public void OnTurnStart()
	{
		parent.SetDefense(parent.defense + 1);
	}
	
	override public void OnTurnEnd()
	{
		if (parent.defense == 5)
		{
			// Walks backwards so that allies dropping out of the list do not shift allies still to
			// be visited.
			for (int i = GameModel.EnemyAlliesCount()-1; i >= 0; i--)
			{
				GameModel.GetEnemyAlly(i).Damage(99, 0, GameModel.GetHero(parent));
			}
			parent.Damage(99);
		}
	}
}
