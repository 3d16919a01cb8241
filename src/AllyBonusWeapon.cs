/*
 * A weapon card script that adds one to the damage figured for this weapon card when the current
 * target is an ally (attacking) or the current attacker is an ally (defending). It also makes
 * every ally cost one more to summon. Init sets the parent card's stats, and the game model
 * queries the other three overrides.
 */
using UnityEngine;

public class AllyBonusWeapon : SpecificCard
{

	public AllyBonusWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Mage | UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.durability = 4;
	}
	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (check !=  this.parent)
		{
			return 0;
		}
		if (GameModel.target.cardType == CardTypeEnum.Ally)
		{
			return 1;
		}
		return 0;
	}
	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg)
	{
		if (check !=  this.parent)
		{
			return 0;
		}
		if (GameModel.attacker.cardType == CardTypeEnum.Ally)
		{
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// No owner check is made, so allies on both sides cost one more; the test expects this for
	/// both.
	/// </summary>
	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		if (card.cardType == CardTypeEnum.Ally)
		{
			return 1;
		}
		return 0;
	}
}
