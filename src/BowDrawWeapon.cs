/*
 * A Hunter bow that places itself as an item when cast. On a first cast, it draws its owner a card
 * if the enemy resource count is at least the count from ResourcesCount.
 */
using UnityEngine;

public class BowDrawWeapon : SpecificCard
{


	public BowDrawWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.attackType = AttackTypeEnum.Bow;
		this.parent.castCost = 3;
		this.parent.attack = 1;
		this.parent.durability = 2;
	}

	public override void OnCast()
	{
		GameModel.AddItem(this.parent);
		if (this.parent.summonedAlready)
		{
			return;
		}
		// The comparison is >=, so equal resource counts also draw: 3 against 3 draws, 4 against 5
		// does not.
		if (GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount())
		{
			GameModel.Draw(this.parent.ownerSide);
		}
	}
}
