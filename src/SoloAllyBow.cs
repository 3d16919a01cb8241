/*
 * A Hunter bow that draws its owner a card at each turn end when GameModel.AlliesCount() is
 * exactly 1. That call takes no side argument, and 0 or 2 allies draw nothing.
 */
using UnityEngine;

public class SoloAllyBow : SpecificCard
{

	public SoloAllyBow() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.attackType = AttackTypeEnum.Bow;
		this.parent.castCost = 6;
		this.parent.attack = 2;
		this.parent.durability = 5;
	}
	public override void OnTurnEnd()
	{
		if (GameModel.AlliesCount() == 1)
		{
			GameModel.Draw(this.parent.ownerSide);
		}
	}
}
