/*
 * An item that, while in play, makes CanAttack and CanBeTargeted refuse cards on its own side. The
 * targeting block covers only heroes and allies. It moves to the graveyard on the second OnTurnEnd
 * it receives. CanCastOnlyOneItem with 108 and Crystals decides casting.
 */
using UnityEngine;

public class TimedCharm : SpecificCard
{
    int counter;
    public TimedCharm()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(108, CardSet.Crystals);
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override bool CanAttack(ShadowEraCard check)
    {
        if (check.ownerSide == parent.ownerSide)
        {
            return false;
        }
        return true;
    }

    public override bool CanBeTargeted(ShadowEraCard check)
    {
        if (check.cardType == CardTypeEnum.Hero || check.cardType == CardTypeEnum.Ally)
        {
            if (check.ownerSide == parent.ownerSide)
            {
                return false;
            }
        }
        return true;
    }

    public override void OnTurnEnd()
    {
        counter++;

        // counter starts at 0 and rises by one per OnTurnEnd, so the second call reaches 2 and
        // sends the charm to the graveyard.
        if (counter == 2)
        {
            GameModel.AddGraveyard(parent);
        }
    }

    
}
