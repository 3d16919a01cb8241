/*
 * Fangs ally with cast cost 5, 4 attack and 5 health, with no abilities of its own.
 */
using UnityEngine;
public class FangedBruteCard:SpecificCard
{
    public FangedBruteCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;

        parent.attack = 4;

        parent.maxHealth = 5;
        parent.cardType = CardTypeEnum.Ally;
        parent.attackType=AttackTypeEnum.Fangs;
    }
}
