/// <summary>
/// Sets both heroes' shadow energy to 0 and deals 2 damage to each hero, with both hits credited to
/// the caster's hero, then discards itself.
/// </summary>
public class HeroEnergyBurn : SpecificCard
{
	public HeroEnergyBurn() {}

	public override void Init()                 { parent.castCost = 4;}
    public override bool CanCast() { return true; }
	public override void OnCast()               
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        UpdateHand();
        BlockInput(2);

        ShadowEraCard hero = GameModel.GetHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0, GameModel.GetHero());

        hero = GameModel.GetEnemyHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0, GameModel.GetHero());

        MoveCastCardToGraveyard();
    }   

    public override float AI_ActionScore()
    {
        // The rules stack. For example, hero at 8 health with 0 energy against an enemy at 4
        // health with 3 energy scores 20 - 100 + 100 + 50 = 70.
        float score = 0;


        ShadowEraCard hero = GameModel.GetHero();
        ShadowEraCard e = GameModel.GetEnemyHero();


        if (hero.curHealth > e.curHealth) { score += 20; }
        if (hero.curHealth < 10) { score -= 100; }
        if (hero.curHealth < 5) { score -= 100; }

        if (e.curHealth < 5) { score += 100; }


        if (hero.shadowEnergy <= 1 && e.shadowEnergy >= 3) { score += 50;}
        return score;

    }
}
