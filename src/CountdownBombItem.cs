/*
 * Item that its owner's allies cannot attack and that destroys itself with 99 damage after a
 * countdown. OnCast sets turnCountdown to 2 and each OnTurnStart decrements it, so the second call
 * after casting brings it to 0 and triggers the damage.
 */
using UnityEngine;
public class CountdownBombItem:SpecificCard
{
    public CountdownBombItem()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(61,CardSet.Crystals);
    }
    private int turnCountdown;

    public override bool CanBeAttacked(ShadowEraCard check)
    {
        if (check.cardType==CardTypeEnum.Ally)
        if (check.ownerSide==parent.ownerSide)
            return false;
        return true;
    }

    public override void OnTurnStart()
    {
        turnCountdown--;
        if (turnCountdown==0)
            parent.Damage(99);
    }
    
    public override void OnCast()
    {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        GameModel.AddItem(parent);
        turnCountdown=2;
        BlockInput(1.0f);
    }
	
	
	public override float AI_ActionScore()
	{
		// The AI scores 0 only when the enemy has allies and more of them than this side;
		// otherwise it scores -100.
		if (GameModel.EnemyAlliesCount()==0)//no allies to disable
			return -100.0f;
		
		if (GameModel.AlliesCount()>=GameModel.EnemyAlliesCount())//already evenish
			return -100.0f;
		
		return 0.0f;
	}
}
