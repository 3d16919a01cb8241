/*
 * Item that raises the attack of its owner's allies by 1 while in play. OnCast and OnSummoned call
 * UpdateAttack so allies pick up GetAttackValueChange. OnKilled sets killed so that method returns
 * 0, then recomputes every ally.
 */
using UnityEngine;
public class AllyBoostItem:SpecificCard
{
    public AllyBoostItem()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
		parent.isItemCard=true;
    }
    /// <summary>
    /// Reset in OnCast; once OnKilled sets it, GetAttackValueChange stops granting the bonus.
    /// </summary>
    private bool killed;
    
    public override void OnCast()
    {
		killed=false;
        GameModel.AddItem(parent);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
        }
    }
    
    public override void OnSummoned(ShadowEraCard card)
    {
        if (card.ownerSide==parent.ownerSide)
        if (card.cardType==CardTypeEnum.Ally)
        {
            card.UpdateAttack();
        }
	}
    
    public override void OnKilled()
    {
		killed=true;
        int c = GameModel.CurSide();
        // Switches the current side to the owner so AlliesCount and GetAlly walk the owner's
        // allies, then restores the saved side.
        GameModel.SetCurSide(parent.ownerSide);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
        }
        GameModel.SetCurSide(c);
    }
    
    public override void ChangeControl(ShadowEraCard card)
    {
        card.UpdateAttack();
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(63,CardSet.Crystals);
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card.ownerSide!=parent.ownerSide)
            return 0;
        if (card.cardType!=CardTypeEnum.Ally)
            return 0;
		if (killed)
			return 0;
        return 1;
    }
	
	public override float AI_ActionScore()
	{
		if (CanCast())
			return 100.0f;
		return -100.0f;
	}

}
