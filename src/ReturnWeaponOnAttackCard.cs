using UnityEngine;

/*
 Uncommon Ally - 2/Warrior - 2 attack - 2 health
 When this Ally deals attack damage to a hero, return that hero's weapon to its owner's hand if the hand is not full.
*/
public class ReturnWeaponOnAttackCard : SpecificCard 
{
	public ReturnWeaponOnAttackCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;		
	}
	
	public override void OnAttackDamage( ShadowEraCard attacker, ShadowEraCard target )
    {
        if (attacker != parent) return;
    	// The weapon is only returned when a hero is hit and its owner's hand has room. With a
    	// full hand nothing happens.
    	if( target.cardType == CardTypeEnum.Hero && GameModel.HandCount( target.ownerSide ) < GameModel.MaxHandSize( target.ownerSide ) )
    	{
    		ShadowEraCard weapon = GameModel.GetWeapon( target );
    		if (weapon != null)
    		{
    			// The card is reset before going back to hand so that no in-play state carries
    			// over.
    			weapon.ResetCard();
    			GameModel.RemoveItem( weapon );
    			GameModel.AddHand( weapon );
    		}
    	}
    }
}
