using UnityEngine;

/*
Rare Ally - 5/Shadow - 4 attack - 3 health - fire attack

Fire Wall - Fire type damage does not affect this Ally
When summoned put 2 fire damage on all Ally cards.
Ice damage or being frozen destroys this Ally.

*/
public class FireBurstCard : SpecificCard 
{
	public FireBurstCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Fire;
		
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 3;
	}
    
    public override void OnSummoned( ShadowEraCard card )
    {
        // The summoned flag stops the 2 fire damage from firing a second time if this card is
        // summoned again or the event is raised twice.
        if (card != parent || card.summonedAlready ) return;
        
        // Both sides are hit, and this card also passes through the first loop once it is an Ally.
        // Its own fire reduction keeps it unharmed.
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).Damage(2,0,parent,false,false,AttackTypeEnum.Fire);
        }
        
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            GameModel.GetEnemyAlly(i).Damage(2,0,parent,false,false,AttackTypeEnum.Fire);
        }
    }
    
	/// <summary>
	/// Fire damage is cancelled in full by returning the whole amount, so 2 fire damage becomes 0.
	/// Any other type, or a card other than this one, gets no reduction.
	/// </summary>
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (check != parent) return 0;
        
        if (damageType == AttackTypeEnum.Fire)
        {
            return damage;
        }
        
        return 0;
	}
    public override void OnDamage( ShadowEraCard damagedCard, DamageInfo di )
    {
        if (damagedCard != parent ) return;
        
        // 99 damage is meant to exceed any health, so Ice damage of any size destroys the card.
        if (di.damageType == AttackTypeEnum.Ice)
        {
            parent.Damage(99);
        }
    }
    
    public override void OnFrozen()
    {
        parent.Damage(99);
    }
	
}
