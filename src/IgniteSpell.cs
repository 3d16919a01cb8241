/*
 * Spell that sets one enemy on fire, credited to the caster's hero, once DoEffect calls back
 * AnimationDone, which then moves the card to the graveyard. Enemies already on fire are not
 * offered, and casting needs at least one left.
 */
using UnityEngine;
using System.Collections.Generic;
public class IgniteSpell:SpecificCard
{
    public IgniteSpell()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
    }
	
    public override int NumberOfTargets()
    {
        return 1;
    }
    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> cards=GetTargets_AllEnemies();
        for (int i=0;i<cards.Count;i++)
            if (cards[i].isOnFire)
            {
                cards.Remove(cards[i]);
                // Steps the index back after a removal, so the element that shifted into slot i is
                // still checked.
                i--;
            }
        return cards;
    }
    public override void OnCast()
    {
        DoEffect("sfx/FlameMage", targets[0], 3,
                 new Gameplay.CallbackFunction(this.AnimationDone), false);
    }
    public void AnimationDone()
    {
        targets[0].SetOnFire(GameModel.GetHero(parent));
        MoveCastCardToGraveyard();
    }
	public override bool CanCast()
	{
        return (GetTargets().Count>0);
    }
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(),1);
	}

}
