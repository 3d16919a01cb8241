/*
 * Kills one friendly ally with 99 damage and draws cards for the owner equal to the ally's cast
 * cost, capped at 3.
 */
using System.Collections.Generic;

public class SacrificeForCards : SpecificCard
{
	public SacrificeForCards() {}

	public override void Init()                 { parent.castCost = 2;}
	public override int NumberOfTargets()       { return 1;}
	public override List<ShadowEraCard> GetTargets() 
    { 
        return GetTargets_FriendlyAllies();
    }

    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }
    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
        MoveCardOutOfTheWay();
    }
	public override void OnCast() 
    {
        // The cost is read before the ally is damaged.
        int i = targets[0].castCost;

        // For example, cost 5 gives 3 draws, cost 2 gives 2, and cost 0 gives none.
        if (i > 3) { i = 3; }

        targets[0].Damage(99, 0.5f, GameModel.GetHero());
        for (int j = 0; j < i; j++)
        {
            GameModel.Draw(parent.ownerSide);
        }

        MoveCastCardToGraveyard();
    }
}
