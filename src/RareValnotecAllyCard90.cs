using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Card 90: a rare Valnotec ally with cost 6, attack 5 and health 5, and no subtype. When a hit
/// brings it to 0 health, all of your allies, this one included, are destroyed and you draw three
/// cards. Its ability sets the cast cost of a target card in your hand to zero.
/// </summary>
public class RareValnotecAllyCard90 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 5;

	}

	/// <summary>
	/// Health is already lowered when OnDamage runs. The allies are gathered first, because each
	/// destruction removes one from the list.
	/// </summary>
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard != parent || di.damage <= 0 || parent.curHealth > 0)
			return;
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
			allies.Add(GameModel.GetAlly(parent.ownerSide, i));
		for (int i = 0; i < allies.Count; i++)
			allies[i].DestroyCard();
		for (int i = 0; i < 3; i++)
			GameModel.Draw(parent.ownerSide);
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		int oldSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.HandCount(); i++)
			list.Add(GameModel.GetHand(i));
		GameModel.SetCurSide(oldSide);
		return list;
	}

	public override void OnUseAbility() {
		targets[0].castCost = 0;
	}
}
