/*
 * Hero attachment adding 10 to both current and maximum health on cast. Detatch takes them back
 * through 10 self-damage and a maximum lowered by 10. Only one copy with the same number and set
 * may be on the hero.
 */
using UnityEngine;

public class VitalityBoonAttachment:SpecificCard
{
    public VitalityBoonAttachment()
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
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        ShadowEraCard hero=GameModel.GetHero();
		parent.attachedTo=GameModel.GetHero();
		hero.AttachCard(parent);
		hero.SetHealth(hero.curHealth+10);
		hero.maxHealth+=10;
		DoEffect("sfx/PriestBuff",parent.attachedTo, 3f);
	}
	
	public override void Detatch()
	{
		if (parent.gameObject)
			parent.gameObject.transform.parent=null;
        ShadowEraCard hero=parent.attachedTo;
        hero.attachedCards.Remove(parent);
        parent.DestroyCard();
        // The removal goes through Damage, so a hero at 12 of 30 drops to 2 with maximum 20.
        hero.Damage(10, 0.0f, hero);
        hero.maxHealth-=10;
	}
}
