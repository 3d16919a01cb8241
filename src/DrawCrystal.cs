/*
 * An item that draws a card for its owner, after blocking input for 0.5, whenever OnSpecialCase
 * runs. CanCastOnlyOneItem with 107 and Crystals decides casting. The AI scores it 100 when it can
 * be cast and -100 otherwise.
 */
using UnityEngine;

public class DrawCrystal : SpecificCard
{
    public DrawCrystal()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
        parent.isItemCard = true;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(107, CardSet.Crystals);
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override void OnSpecialCase()
    {
        BlockInput(0.5f);

        GameModel.Draw(parent.ownerSide);
    }

    public override float AI_ActionScore()
    {
        if (CanCast())
        {
            return 100;
        }
        return -100;
    }
}
