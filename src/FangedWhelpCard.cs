/*
 * Card with cast cost 2, 2 attack and 2 health, using the Fangs attack type.
 */
using UnityEngine;
public class FangedWhelpCard:SpecificCard
{
    public FangedWhelpCard()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;

        parent.attack = 2;

        parent.maxHealth = 2;
        parent.attackType = AttackTypeEnum.Fangs;
    }
}
