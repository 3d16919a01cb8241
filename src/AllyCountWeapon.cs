/*
 * A weapon whose attack is the number of allies on its owner's side, because its base attack is 0
 * and GetAttackValueChange returns that count. OnSummoned recomputes the attack after each
 * reported summon.
 */
using UnityEngine;

public class AllyCountWeapon : SpecificCard
{

	public AllyCountWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Priest | UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 6;
		this.parent.attack = 0;
		this.parent.durability = 5;
	}
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (card != this.parent)
		{
			return 0;
		}
		return GameModel.AlliesCount(this.parent.ownerSide);
	}
	public override void OnSummoned(ShadowEraCard card)
	{
		this.parent.UpdateAttack();
	}
}
