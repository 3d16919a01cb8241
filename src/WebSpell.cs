/*
 * Spell that webs one enemy ally chosen through GetTargets_EnemyAllies_ForDisable, calling Web(2)
 * after first moving itself to the graveyard; the AI picks the target via BestTargetToDisable.
 */
using UnityEngine;
using System.Collections.Generic;
public class WebSpell:SpecificCard
{
    public WebSpell()
    {
    }
	
    public override void Init()
    {
        parent.castCost = 2;
    }
	
    public override int NumberOfTargets()
    {
        return 1;
    }
    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForDisable();
    }
	
    private int turnCountdown;

    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        ShadowEraCard card = targets[0];
        card.Web(2);
    }
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetToDisable(GetTargets());
	}

}
