/*
 * Item that lets its owner's newly summoned cards act at once. OnSummoned clears exhaustion for a
 * card summoned for the first time, if haste is allowed for it. OnTurnStart counts up and destroys
 * the banner on the third call.
 */
using UnityEngine;
public class HasteBannerItem:SpecificCard
{
    public HasteBannerItem()
    {
    }
	
    public override void Init()
    {
        parent.castCost = 4;
    }
    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
	
    public override void OnSummoned(ShadowEraCard obj)
    {
        if (obj.summonedAlready==true)
            return;
        if (obj.justSummoned==false)
            return;
        if (GameModel.CheckCanUseHaste(obj)==false)
            return;
        if (obj.ownerSide == parent.ownerSide)
		{
			obj.SetExhausted(false);
		}
	}
	
	public override float AI_ActionScore()
	{
        if (CanCast())
			return 10.0f;
		else
			return -10.0f;
	}
    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            // Casting is refused while any item in play has card number 77 in the Crystals set.
            if (GameModel.GetItems(i).cardNumber == 77)
            if (GameModel.GetItems(i).cardSet == CardSet.Crystals)
            {
                return false;
            }
        }

        return true;
    }
    private int turnCountdown;

    public override void OnTurnStart()
    {
        turnCountdown++;
		if (turnCountdown==3)
		parent.DestroyCard();
    }

}
