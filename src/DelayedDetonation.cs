/// <summary>
/// An item with a countdown that is set to 2 at cast. Each OnTurnStart lowers the countdown, and
/// when it reaches 0 the item deals 99 damage to itself. While it is in play, allies of its own
/// side cannot attack it. The AI plays it only if it can be cast, the enemy has allies, and the
/// enemy has more allies than the caster.
/// </summary>
public class DelayedDetonation : SpecificCard
{
    int turnCountdown;
	public DelayedDetonation() {}

	public override void Init()                 { parent.castCost = 3;}

    public override bool CanCast()              {
	    
        return CanCastOnlyOneItem(131,CardSet.Crystals);
    }

    public override bool CanBeAttacked(ShadowEraCard check)
    {

        if (check.cardType == CardTypeEnum.Ally && check.ownerSide == parent.ownerSide) { return false; }

        return true;
    }

    public override void OnTurnStart()
    {
        // For example, 2 becomes 1 on the first call and 0 on the second, and then the item takes
        // 99 damage.
        turnCountdown--;
        if (turnCountdown == 0)
        {
            parent.Damage(99);
        }


    }
	public override void OnCast() 
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        GameModel.AddItem(parent);
        turnCountdown = 2;
        BlockInput(1);

    }
	public override float AI_ActionScore()      
    {
        if (CanCast() == false) { return -100; }

        if (GameModel.EnemyAlliesCount() == 0) { return -100; }
        if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount()) { return -100; }

        return 0;
    }
}
