/*
 * An item with a free ability that can always be used. Using it plays an effect on each ally, and
 * until the turn ends CanOpponentDefend returns false for non-hero cards on the crystal's side.
 * OnTurnEnd clears usedAbility, which restores normal defending. CanCastOnlyOneItem with 106 and
 * Crystals decides casting.
 */
using UnityEngine;

public class WardCrystal : SpecificCard
{
    bool usedAbility;
    public WardCrystal()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
        parent.isItemCard = true;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(106, CardSet.Crystals);
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
    public override int AbilityCost()
    {
        return 0;
    }
    public override bool CanUseAbility()
    {
        return true;
    }
    public override void OnUseAbility()
    {
        usedAbility = true;

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            DoEffect("sfx/PriestBuff", GameModel.GetAlly(i), 3);
        }
    }

    public override void OnTurnEnd()
    {
        usedAbility = false;
    }

    public override bool CanOpponentDefend(ShadowEraCard check)
    {
        // Before the ability is used, defending is always allowed.
        if (!usedAbility)
        {
            return true;
        }

        if (check.cardType == CardTypeEnum.Hero)
        {
            return true;
        }

        if (check.ownerSide != parent.ownerSide)
        {
            return true;
        }

        return false;
    }
}
