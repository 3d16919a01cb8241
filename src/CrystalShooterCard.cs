/*
 * Ally with 0 attack and 4 health. Casting it adds it to the allies and deals 1 damage to a chosen
 * enemy, and its free ability deals 2 damage to a chosen enemy. Both use GetTargets_AllEnemies
 * with one target.
 */
using UnityEngine;
using System.Collections.Generic;
public class CrystalShooterCard:SpecificCard
{
    public CrystalShooterCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;

        parent.attack = 0;

        parent.maxHealth = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_AllEnemies();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToEnemy();
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly(53,CardSet.Crystals);
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        // The target is optional; with none picked, the ally is still summoned and no damage is
        // dealt.
        if (targets.Count>0)
            targets[0].Damage(1, 0.0f, parent);
    }
    
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    public override int AbilityCost()
    {
        return 0;
    }
    
    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_AllEnemies();
    }
    
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count>0;
    }
    
    public override void OnUseAbility()
    {
        MoveCameraToEnemy();
        if (targets.Count>0)
            targets[0].Damage(2,0.0f,parent);
    }
}
