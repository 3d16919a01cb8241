/// <summary>
/// Lowers the enemy hero's shadow energy by 2 through SetShadowEnergy, for example from 5 to 3,
/// then discards itself.
/// </summary>
public class DrainShadowEnergy : SpecificCard
{
	public DrainShadowEnergy() {}

	public override void Init()                 { parent.castCost = 2;}
	public override void OnCast()               
    {
        int energy = GameModel.GetEnemyHero().shadowEnergy - 2;
        
        GameModel.GetEnemyHero().SetShadowEnergy(energy);
        MoveCastCardToGraveyard();

    }
}
