/*
 * Ally with 2 attack and 1 health whose IsDefender is true only when asked about itself, whoever
 * the attacker is.
 */
using UnityEngine;
public class SelfDefenderCard:SpecificCard
{
    public SelfDefenderCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;

        parent.attack = 2;

        parent.maxHealth = 1;
    }

    public override bool IsDefender(ShadowEraCard checkCard,ShadowEraCard attacker)
    {
        if (checkCard!=parent)
            return false;

        return true;
    }
}
