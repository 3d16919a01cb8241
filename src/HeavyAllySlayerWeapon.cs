/*
 * A Warrior weapon that finishes off an ally with cast cost 5 or more when its owner's hero
 * damages it in combat while attacking. Each failed check returns early. Once all checks pass, the
 * ally takes 99 more damage from the hero.
 */
using UnityEngine;

public class HeavyAllySlayerWeapon : SpecificCard
{

	public HeavyAllySlayerWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Warrior;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 6;
		this.parent.attack = 2;
		this.parent.durability = 3;
	}

	public override void OnCast()
	{
		GameModel.AddItem(this.parent);
		this.parent.canGainBonus = false;
	}
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (di.source != GameModel.GetHero(this.parent))
		{
			return;
		}
		if (!di.isCombatDamage)
		{
			return;
		}
		if (damagedCard.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		if (damagedCard.castCost < 5)
		{
			return;
		}
		// When an ally attacks the hero, the hero's counter-damage also has the hero as its
		// source. This check keeps that case at normal damage.
		if (GameModel.attacker !=  GameModel.GetHero(this.parent))
		{
			return;
		}
		damagedCard.Damage(99, 0, GameModel.GetHero(this.parent));
	}
}
