/*
 * Spell that destroys one enemy armor or weapon item by dealing 99 damage to it. It is castable
 * only when such an item can be targeted, and the AI scores it 100 when castable and -100
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
public class ArmorBreakerSpell:SpecificCard
{
    public ArmorBreakerSpell()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }
	
    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        DoEffect("sfx/FireBall",targets[0],3.0f);
        targets[0].Damage(99,3.0f);
        MoveCastCardToGraveyard();
	}

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> tgts=new List<ShadowEraCard>();
        // Scans only the enemy item list, keeping Armor or Weapon cards that accept this card as a
        // targeter.
        for (int i=0;i<GameModel.EnemyItemsCount();i++)
        {
            ShadowEraCard card=GameModel.GetEnemyItem(i);
            if (card.CanBeTargetedBy(parent) && (card.cardType == CardTypeEnum.Armor
            ||card.cardType == CardTypeEnum.Weapon))
                tgts.Add(card);
        }
        return tgts;
    }
	
	public override bool CanCast()
	{
	    return(GetTargets().Count>0);
	}
	
	public override float AI_ActionScore()
	{
		if (CanCast())
			return 100.0f;
		else
			return -100.0f;
	}
}
