/*
 * Hero attachment that, at each turn start, draws a card for the current side and deals 1 damage
 * to that hero. CanCast refuses a second copy with the same card number and set on the hero;
 * Detatch unparents the visual, removes the card from attachedCards and destroys it.
 */
using UnityEngine;
public class DrawEngineAttachment:SpecificCard
{
    public DrawEngineAttachment()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

	public override int NumberOfTargets()
	{
		return 0;
	}
	public override bool CanCast()
	{
		ShadowEraCard hero=GameModel.GetHero();
		for (int i=0;i<hero.attachedCards.Count;i++)
		{
			if (hero.attachedCards[i].cardNumber==parent.cardNumber)
			if (hero.attachedCards[i].cardSet==parent.cardSet)
				return false;
		}
		return true;
	}
    public override void OnCast()
    {
        ShadowEraCard hero=GameModel.GetHero();
		parent.attachedTo=GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff",parent.attachedTo, 3f);
	}
	
	public override void Detatch()
	{
		if (parent.gameObject)
			parent.gameObject.transform.parent=null;
        ShadowEraCard hero=parent.attachedTo;
        hero.attachedCards.Remove(parent);
        parent.DestroyCard();
	}
    public override void OnTurnStart()//draw card, hurt player
    {
        GameModel.Draw(GameModel.CurSide());
        GameModel.GetHero().Damage(1,0.1f,GameModel.GetHero());
    }
}
