/// <summary>
/// Draws one card for the current side. Then, if the enemy has at least as many resources as the
/// caster, it deals 99 damage to the enemy's first resource. For example, 5 against 5 triggers this
/// and 4 against 5 does not. The card discards itself either way.
/// </summary>
public class ResourceBreaker : SpecificCard
{
	public ResourceBreaker() {}

	public override void Init()                 { parent.castCost = 3;}
	public override bool CanCast() { return true; }
	public override void OnCast() 
    {
        GameModel.Draw(GameModel.CurSide());
        if (GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount())
        {
            CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3);
            GameModel.GetEnemyResource(0).Damage(99, 3);

        }
        MoveCastCardToGraveyard();
    }
}
