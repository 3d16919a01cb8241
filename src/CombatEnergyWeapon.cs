/*
 * An Elemental weapon that watches every damage event. When the source is its owner's hero and the
 * damage is combat damage, both the current hero and the enemy hero gain one shadow energy. Any
 * other damage is ignored.
 */
using UnityEngine;

public class CombatEnergyWeapon : SpecificCard
{

	public CombatEnergyWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Elemental;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 6;
		this.parent.attack = 2;
		this.parent.durability = 4;
	}
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (di.source == GameModel.GetHero(this.parent) && di.isCombatDamage)
		{
			GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 1);
			GameModel.GetEnemyHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy + 1);
		}
	}

}
