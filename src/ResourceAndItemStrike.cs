/*
 * Destroys one enemy item or support ability costing 4 or less. The price is also dealing 99
 * damage to the caster's first resource. Both cards get a fireball effect, then this card discards
 * itself. The AI plays it only when the caster has more than 5 resources.
 */
using System.Collections.Generic;

public class ResourceAndItemStrike : SpecificCard
{
	public ResourceAndItemStrike() {}

	public override void Init()                 { parent.castCost = 1;}
	public override int NumberOfTargets()       { return 1;}
	public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> s = new List<ShadowEraCard>();
        List<ShadowEraCard> r = GetTargets_AllEnemyItemsOrSupportAbilities();


        for (int j = 0; j < r.Count; j++)
        {
            ShadowEraCard c = r[j];
            // Cost 4 qualifies, cost 5 does not.
            if (c.castCost <= 4) { s.Add(c); }
        }

        return s;
    }
    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }
	public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/Fireball", GameModel.GetResource(0), 3);
        DoEffect("sfx/Fireball", targets[0], 3);
        // Both hits use 99, so each card takes far more than a normal health value.
        GameModel.GetResource(0).Damage(99, 3);
        targets[0].Damage(99, 3);

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        if (CanCast() == false) { return -100; }

        if (GameModel.ResourcesCount() <= 5) { return -100; }

        return 50;
    }

}
