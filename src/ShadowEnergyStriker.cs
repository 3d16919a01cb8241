/*
 * Fangs ally with 1 attack and 5 health that uses shadow energy and counts itself as a defender.
 * Its 1-cost ability deals 1 damage to one enemy ally and is usable while any enemy ally can be
 * targeted; the AI picks the target by the 1-damage value.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShadowEnergyStriker:SpecificCard
{
    public ShadowEnergyStriker()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;

        parent.attack = 1;

        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Fangs;
        parent.usesShadowEnergy = true;
    }

    public override bool IsDefender(ShadowEraCard checkCard,ShadowEraCard attacker)
    {
        if (checkCard!=parent)
            return false;

        return true;
    }

    public override int AbilityCost()
    {
        return 1;
    }
    
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count>0;
    }

    public override void OnUseAbility()
    {
        targets[0].Damage(1,0.0f,parent);
    }
    
	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetAbilityTargets(),1);
	}

}
