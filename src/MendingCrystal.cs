/*
 * An item that, at each turn start, passes -2 to Damage for every ally of the current side. Its
 * ability costs 0 and deals 99 damage to one enemy item with card number 145 in the Crystals set.
 * The ability can be used only while such an item exists. Casting is limited by CanCastOnlyOneItem
 * with number 136, which is the number ScorchingCrystal's ability targets.
 */
using System.Collections.Generic;

public class MendingCrystal : SpecificCard
{
	public MendingCrystal() {}

	public override void Init()                 { parent.castCost = 3;parent.isItemCard = true;}
  
	public override void OnCast()               
    {
        GameModel.AddItem(parent);
    }


    public override int AbilityCost() { return 0; }
	public override int NumberOfAbilityTargets()                { return 1;}
	public override List<ShadowEraCard> GetAbilityTargets()     
    {
        List<ShadowEraCard> s = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            ShadowEraCard c = GameModel.GetEnemyItem(i);
            // Only that exact number and set qualify; every other enemy item is ignored.
            if (c.cardNumber == 145 && c.cardSet == CardSet.Crystals) { s.Add(c); }
        }
        return s;
    }


    public override bool CanCast()
    {
        return CanCastOnlyOneItem(136, CardSet.Crystals);
    }
	public override bool CanUseAbility()                        { 
	    
	    if(GetAbilityTargets().Count > 0){return true;}
	    return false;
    }
	public override void OnTurnStart()                          
    {

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            c.Damage(-2, 0.2f);
        }

    }
	public override void OnUseAbility() 
    {
        targets[0].Damage(99);
        // The targets are cleared, so the next use of the ability starts with an empty list.
        ClearTargets();
    }
}
