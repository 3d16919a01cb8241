/// <summary>
/// Adds 3 to the caster's hero's shadow energy through SetShadowEnergy, for example from 2 to 5,
/// then discards itself.
/// </summary>
public class ShadowEnergyBoost : SpecificCard
{
	public ShadowEnergyBoost() {}

	public override void Init()                 { parent.castCost = 4;}
	public override void OnCast() 
    {
        int energy = GameModel.GetHero().shadowEnergy + 3;

        GameModel.GetHero().SetShadowEnergy(energy);
        MoveCastCardToGraveyard();

    }
}
