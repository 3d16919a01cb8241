/*
 * Ally with cost 5 and 6 attack and health. When killed, if its card is in the graveyard or its
 * health is 0, it deals 2 damage to its own side's hero.
 */
using UnityEngine;
public class VengefulGiantCard:SpecificCard
{
    public VengefulGiantCard()
    {
    }

    public override void Init()
    {
        base.Init();

        parent.castCost = 5;

        parent.attack = 6;

        parent.maxHealth = 6;
    }
	
    public override void OnKilled()
    {
        if (GameModel.GraveyardContains(parent) || parent.curHealth==0)
            GameModel.GetHero(parent).Damage(2, 0.0f, parent);
    }
}
