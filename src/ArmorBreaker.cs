/*
 * Targets one enemy weapon or armor item that this card can target, and lowers its durability
 * three times before moving itself to the graveyard. CanCast passes only when GetTargets finds at
 * least one such item.
 */
using System.Collections.Generic;

public class ArmorBreaker : SpecificCard
{
	public ArmorBreaker() {}

	public override void Init()                 { parent.castCost = 4;}
    public override int NumberOfTargets()       { return 1; }
	public override List<ShadowEraCard> GetTargets() 
    {
        List<ShadowEraCard> s = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            ShadowEraCard c = GameModel.GetEnemyItem(i);
            if (c.CanBeTargetedBy(parent))
            {
                if (c.cardType == CardTypeEnum.Weapon || c.cardType == CardTypeEnum.Armor)
                {
                    s.Add(c);
                }
            }
        }
        return s;
        
    }
    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }
	public override void OnCast() 
    {
        // Three separate single-step decreases are made, so the item's own handling runs once for
        // each point.
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        MoveCastCardToGraveyard();


    }
}
