/*
 * A Mage weapon whose one-energy ability strips up to two durability from a single armor or weapon
 * on either side. GetAbilityTargets collects every friendly and enemy item of those two types that
 * the current hero can target. CanUseAbility requires at least one such item, and OnUseAbility
 * lowers the chosen item's durability.
 */
using UnityEngine;
using System.Collections.Generic;

public class DurabilityDrainWeapon : SpecificCard
{


	public DurabilityDrainWeapon() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Mage;
		this.parent.cardType = CardTypeEnum.Weapon;
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.durability = 3;
		this.parent.usesShadowEnergy = true;
	}
	public override void StartTargeting()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override int AbilityCost()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		return this.GetAbilityTargets().Count > 0;
	}
	/// <summary>
	/// Friendly items are listed before enemy items. Any item whose cardType is neither Armor nor
	/// Weapon is skipped, as is any item the hero cannot target.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		ShadowEraCard hero = GameModel.GetHero();
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard curItem = GameModel.GetItems(i);
			if (curItem.CanBeTargetedBy(hero))
			{
				if (curItem.cardType == CardTypeEnum.Armor || curItem.cardType == CardTypeEnum.Weapon)
				{
					validTargets.Add(curItem);
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			ShadowEraCard curItem = GameModel.GetEnemyItem(i);
			if (curItem.CanBeTargetedBy(hero))
			{
				if (curItem.cardType == CardTypeEnum.Armor || curItem.cardType == CardTypeEnum.Weapon)
				{
					validTargets.Add(curItem);
				}
			}
		}
		return validTargets;
	}
	public override void OnUseAbility()
	{
		// The second decrease runs only while durability is still above 0. An item at 1 stops at
		// 0, and an item at 3 ends at 1.
		this.targets[0].DecreaseDurability();
		if (this.targets[0].durability > 0)
		{
			this.targets[0].DecreaseDurability();
		}
	}

}
