using UnityEngine;
using System.Collections.Generic;

public class ElementalAllyCard96 : SpecificCard 
{
    public ElementalAllyCard96()
    {

    }

    public override void Init()
    {
        // Cost 3, attack 3, health 4. It cannot be frozen, stoned, distracted, disabled or webbed.
        // Its ability destroys one of your items to give it +1 attack for good and heal it by 1.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override bool CanBeIncapacitated()
    {
        return false;
    }

    /// <summary>
    /// The item is the price, so the ability costs no mana.
    /// </summary>
    public override int AbilityCost()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.ItemsCount(parent.ownerSide); i++)
        {
            ShadowEraCard item = GameModel.GetItems(parent.ownerSide, i);
            if (item.isItemCard)
                list.Add(item);
        }
        return list;
    }

    public override void OnUseAbility()
    {
        targets[0].Damage(99, 0, parent);
        parent.baseAttack++;
        parent.UpdateAttack();
        parent.Heal(1);
    }
}
