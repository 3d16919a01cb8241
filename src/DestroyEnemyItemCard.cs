using UnityEngine;

/*
Rare Ally - 6/Shadow - 5 attack - 6 health

Unique - only 1 copy of this Ally allowed on the battlefield at any time
Whenever this Ally deals damage to the enemy hero during your turn, destroy one enemy item card

*/
public class DestroyEnemyItemCard : SpecificCard 
{
	public DestroyEnemyItemCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 6;
	}
	
	/// <summary>
	/// Card 30 of the Expansion set is this card, so the unique rule blocks a second copy.
	/// </summary>
	public override bool CanCast()
    {
		return CanCastOnlyOneAlly(30, CardSet.Expansion);
    }
    
    public override void OnDamage( ShadowEraCard damagedCard, DamageInfo di )
    {
        // Every guard must pass: this card is the source, a hero is hit on the owner's turn, the
        // enemy has items, and the damage is not zero.
        if (di.source != parent ) return;
        if (damagedCard.cardType != CardTypeEnum.Hero ) return;
        if (GameModel.CurSide() != parent.ownerSide) return;
        if (GameModel.EnemyItemsCount() == 0 ) return;
        if( di.damage == 0 ) return;
        
        int randId = 0;
        // The item is chosen as mid or qid modulo the enemy item count. The result is always a
        // valid index from 0 to count minus 1.
        if( GameManager.mid != 0 )
        {
        	randId = GameManager.mid % GameModel.EnemyItemsCount();
        }
        else
        {
        	randId = GameManager.qid % GameModel.EnemyItemsCount();
        }
        
        ShadowEraCard item = GameModel.GetEnemyItem( randId );
        item.Damage(99);
    }
}
