/*
 * An item that deals 1 damage to every ally on both sides at each turn start, credited to its
 * owner's hero. Its ability costs 0 and deals 99 damage to one enemy item with card number 136 in
 * the Crystals set. The ability is usable only while such an item exists. Casting is limited by
 * CanCastOnlyOneItem with number 145, which is the number MendingCrystal's ability targets. Each
 * crystal can therefore destroy the other.
 */
using System.Collections.Generic;

public class ScorchingCrystal : SpecificCard
{
	public ScorchingCrystal() {}

	public override void Init()                 { parent.castCost = 3; parent.isItemCard = true;}
  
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
            if (c.cardNumber == 136 && c.cardSet == CardSet.Crystals) { s.Add(c); }
        }
        return s;
    }
   


    public override bool CanCast()
    {
        return CanCastOnlyOneItem(145,CardSet.Crystals);
    }
	public override bool CanUseAbility()                        { 
	   
	    if(GetAbilityTargets().Count > 0){return true;}
	    return false;
    }
	public override void OnTurnStart()                          
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // The caster's allies and the enemy allies take the same 1 damage, so neither side is
        // spared.
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            c.Damage(1, 0.2f, GameModel.GetHero(parent));
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetEnemyAlly(i);
            c.Damage(1, 0.2f, GameModel.GetHero(parent));
        }


    }
	public override void OnUseAbility() 
    {
        targets[0].Damage(99);
        // The targets are cleared, so the next use of the ability starts with an empty list.
        ClearTargets();
    }
}
