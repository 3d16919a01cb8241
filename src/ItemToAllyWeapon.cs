/*
 * A Mage weapon whose one-energy ability turns one of its owner's item cards into a plain
 * 2-attack, 4-health ally. GetAbilityTargets lists friendly items with isItemCard set that the
 * current hero can target. OnUseAbility calls OnDestroyed on the target, removes it from the
 * items, swaps its script for a blank SpecificCard, resets its stats and adds it as an ally.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemToAllyWeapon : SpecificCard
{

	public ItemToAllyWeapon() : base(){}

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
	public override int AbilityCost()
	{
		return 1;
	}
	public override bool CanUseAbility()
	{
		return this.GetAbilityTargets().Count > 0;
	}
	public override void StartTargeting()
	{
		this.MoveCameraToPlayer();
    }
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard curItem = GameModel.GetItems(i);
			if (curItem.CanBeTargetedBy(GameModel.GetHero()))
			{
				if (curItem.isItemCard)
				{
					validTargets.Add(curItem);
				}
			}
		}
		return validTargets;
	}
	public override void OnUseAbility()
	{
		// OnDestroyed and RemoveItem run while the old cardScript is still attached; the script is
		// replaced only afterwards.
		this.targets[0].OnDestroyed(this.targets[0]);
		GameModel.RemoveItem(this.targets[0]);
		this.targets[0].cardType = CardTypeEnum.Ally;
		this.targets[0].cardScript = new SpecificCard();
		// Base and current attack both become 2, and max and current health both become 4, so the
		// new ally enters at full health. UpdateAttack and SetHealth then run after AddAlly.
		this.targets[0].baseAttack = 2;
		this.targets[0].attack = 2;
		this.targets[0].maxHealth = 4;
		this.targets[0].curHealth = 4;
		GameModel.AddAlly(this.targets[0]);
		this.targets[0].UpdateAttack();
		this.targets[0].SetHealth(this.targets[0].curHealth);
	}
}
