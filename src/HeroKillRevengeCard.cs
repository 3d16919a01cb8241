using UnityEngine;

/*
Common Ability - 3/Warrior
Item - Each time your hero destroys an enemy ally card, deal 1 damage to all enemy allies. Destroy at the end of 2nd turn

*/
public class HeroKillRevengeCard : SpecificCard 
{
    private int turnCount;
	public HeroKillRevengeCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
    
    /// <summary>
    /// The card is destroyed at the end of the second turn after it is cast, counting either side's
    /// turn.
    /// </summary>
    public override void OnTurnEnd()
    {
        turnCount++;
        if (turnCount == 2)
        {
			parent.DestroyCard();        
        }
    }
    public override void OnDamage( ShadowEraCard damagedCard, DamageInfo di )
    {
        // Only the owner's hero counts as the source, and only enemy Allies it hits.
        if( di.source != GameModel.GetHero(parent) ) return;
        if( damagedCard.ownerSide == parent.ownerSide ) return;
        if( damagedCard.cardType != CardTypeEnum.Ally ) return;
        // The hit must be lethal: health is read after the hit, so it is 0 or below.
        if( damagedCard.curHealth > 0 ) return;
        
        for (int i = 0; i < GameModel.AlliesCount( 1 - parent.ownerSide ); i++)
        {
            // The hero is credited as the source, so the splash can itself kill Allies and set the
            // effect off again.
            GameModel.GetAlly(1 - parent.ownerSide,i).Damage(1,0,GameModel.GetHero(parent));
        }
    }
}
