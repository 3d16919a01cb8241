/*
 * Returns one item costing 4 or less from play to a hand. The chosen item is removed from the
 * items list, reset, and added to the hand, then this card discards itself. GetTargets offers
 * enemy items only while the enemy hand has fewer than 7 cards, and the caster's own items only
 * while the caster's hand has fewer than 8. CanCast needs at least one candidate.
 */
using System.Collections.Generic;

public class RetrieveLowCostItem : SpecificCard
{
	public RetrieveLowCostItem() {}

	public override void Init()                 { parent.castCost = 1;}
	public override int NumberOfTargets()       { return 1;}

	public override List<ShadowEraCard> GetTargets() 
    { 
        List<ShadowEraCard> s = new List<ShadowEraCard>();

        ShadowEraCard c = new ShadowEraCard();
        if (GameModel.EnemyHandCount() < 7)
        {
            for (int j = 0; j < GameModel.EnemyItemsCount(); j++)
            {
                c = GameModel.GetEnemyItem(j);
                if (c.castCost <= 4) { s.Add(c); }
            }
        }

        // The limits differ by side: an own hand of 7 still qualifies, while an enemy hand of 7
        // does not.
        if (GameModel.HandCount() < 8)
        {
            for (int j = 0; j < GameModel .ItemsCount(); j++)
            {
                
                c = GameModel.GetItems(j);
                if (c.castCost <= 4) { s.Add(c); }
            }
        }

        return s;
    }
	public override void StartTargeting() 
    {
        MoveCardOutOfTheWay();
        targets.Clear();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }
    public override bool CanCast() 
    {
        return (GetTargets().Count > 0); 
    }
	public override void OnCast() 
    {
        // The item leaves the items list before ResetCard and AddHand run.
        GameModel.RemoveItem(targets[0]);
        targets[0].ResetCard();
        GameModel.AddHand(targets[0]);
        MoveCastCardToGraveyard();

    }
}
