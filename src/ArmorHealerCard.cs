/*
 * Armor whose ability costs 1 and targets one friendly ally. If the ally allows it, the ability
 * raises the ally's max health by 1 and heals it by 1. The AI picks the ally with the highest cast
 * cost plus attack: a 4-cost ally with 2 attack (6) beats a 2-cost ally with 3 attack (5).
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmorHealerCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 2;
		parent.durability = 2;
	}

	override public int AbilityCost()
	{
		return 1;
	}
	override public int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_FriendlyAllies();
	}
	override public void StartTargeting()
	{
		targets.Clear();
		MoveCameraToPlayer();
	}

	override public void OnUseAbility()
	{
		if (targets[0].CanIncreaseMaxHealth())
		{
			targets[0].maxHealth++;
			targets[0].Heal(1);
		}
	}

	override public bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> targets = GetAbilityTargets();
		
		ShadowEraCard bestCard = null;
		// Starting at -1 lets an ally scoring 0 still be picked, and the strict comparison keeps
		// the earlier ally on ties.
		int bestScore = -1;
		
		for (int i = 0; i < targets.Count; i++)
		{
			if (targets[i].castCost+targets[i].attack > bestScore)
			{
				bestScore = targets[i].castCost+targets[i].attack;
				bestCard = targets[i];
			}
		}
		
		return bestCard;
	}
}
