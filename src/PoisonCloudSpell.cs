/*
 * Spell that poisons one enemy, credited to the caster's hero, when DoEffect calls back
 * OnAnimationDone, then moves itself to the graveyard. Already poisoned enemies are filtered out,
 * and it is castable while any target remains.
 */
using UnityEngine;
using System.Collections.Generic;
public class PoisonCloudSpell:SpecificCard
{
    public PoisonCloudSpell()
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
            if (cards[i].isPoisoned)
            {
                cards.Remove(cards[i]);
                // Stepping back after Remove stops the next element, now at index i, from being
                // skipped, e.g. with two poisoned cards in a row.
                i--;
            }
        return cards;
    }
    public override void OnCast()
    {
        DoEffect("sfx/PoisonGasMage", targets[0], 2.0f,
                 new Gameplay.CallbackFunction(this.OnAnimationDone), false);
    }
    public void OnAnimationDone()
    {
        targets[0].Poison(GameModel.GetHero(parent));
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
