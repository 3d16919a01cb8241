using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// A Rogue weapon that keeps its owner's hero ready after attacks while the hero's attackCount is
/// below 4, but bars that hero from attacking the same target twice. It also draws its owner a card
/// when destroyed. ShouldExhaustAfterAttack records each target in usedTargets, CanBeAttackedBy
/// refuses listed targets, and both OnCast and OnTurnEnd empty the list.
/// </summary>
public class ExhaustLimitWeapon : SpecificCard
{
	List<ShadowEraCard> usedTargets = new List<ShadowEraCard>();
	public ExhaustLimitWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 6;
		this.parent.attack = 1;
		this.parent.durability = 4;
	}
	public override bool ShouldExhaustAfterAttack(ShadowEraCard check)
	{
		// Any other attacker gets true, so this weapon leaves ordinary exhaustion unchanged.
		if (check != GameModel.GetHero(this.parent))
		{
			return true;
		}
		this.usedTargets.Add(GameModel.target);
		
		// With attackCount 3 the hero stays ready; at 4 the hero exhausts.
		if (check.attackCount < 4)
		{
			return false;
		}
		return true;
	}
	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != this.parent)
		{
			return;
		}
		GameModel.Draw(this.parent.ownerSide);
	}

	public override void OnCast()
	{
		this.usedTargets.Clear();
		GameModel.AddItem(this.parent);
	}
	public override void OnTurnEnd()
	{
		this.usedTargets.Clear();
	}
	public override bool CanBeAttackedBy(ShadowEraCard check, ShadowEraCard attacker)
	{
		if (attacker != GameModel.GetHero(this.parent))
		{
			return true;
		}
		if (this.usedTargets.Contains(check))
		{
			return false;
		}
		return true;
	}
}
