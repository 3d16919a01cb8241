/*
 * Hero attachment. CanCast refuses a second copy with the same card number and set on the hero.
 * OnCast attaches it to the current side's hero with a visual effect, and Detatch unparents,
 * removes and destroys it.
 */
using UnityEngine;

public class HeroAuraAttachment:SpecificCard
{
    public HeroAuraAttachment()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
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
		DoEffect("sfx/PriestBuff",hero, 3f);
	}
	
	public override void Detatch()
	{
		// The GameObject may already be gone, so unparenting is guarded.
		if (parent.gameObject)
			parent.gameObject.transform.parent=null;
        ShadowEraCard hero=parent.attachedTo;
        hero.attachedCards.Remove(parent);
        parent.DestroyCard();
	}
}
