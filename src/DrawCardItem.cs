/*
 * Item whose 2-cost ability draws a card for the current side. The ability is usable only while
 * the deck is non-empty and the hand is below MaxHandSize.
 */
using UnityEngine;
public class DrawCardItem:SpecificCard
{
    public DrawCardItem()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;

		parent.isItemCard=true;
    }
    public override bool CanCast()
    {
        return CanCastOnlyOneItem(76,CardSet.Crystals);
    }
	
    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
    public override int AbilityCost()
    {
        return 2;
    }

    public override bool CanUseAbility()
    {
		if (GameModel.DeckCount()==0)
			return false;
		if (GameModel.HandCount()<GameModel.MaxHandSize())
			return true;
		return false;
    }

    public override void OnUseAbility()
    {
        GameModel.Draw(GameModel.CurSide());
    }
}
