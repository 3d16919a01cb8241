/*
 * An ally with cost 2, 1 attack and 2 health. CanOpponentDefend always returns false.
 * CanBeAttacked returns false only when the card asked about is its own parent.
 */
using UnityEngine;

public class Sentinel : SpecificCard
{
    public Sentinel()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardType = CardTypeEnum.Ally;
        parent.maxHealth = 2;
        parent.curHealth = 2;
        parent.attack = 1;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override bool CanOpponentDefend(ShadowEraCard obj)
    {
        return false;
    }

    public override bool CanBeAttacked(ShadowEraCard check)
    {
        if (check == parent)
        {
            return false;
        }

        return true;
    }
}
