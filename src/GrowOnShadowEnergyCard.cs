using UnityEngine;

/*
Rare Ally - 5/Shadow - 2 attack - 4 health - electric attack

Whenever shadow energy is used, this Ally gets +1 attack, +1 max health and heals 1.

*/
public class GrowOnShadowEnergyCard : SpecificCard 
{
	public GrowOnShadowEnergyCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Electric;
		
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
    
    /// <summary>
    /// This runs for shadow energy used by any card, since the argument is never checked. A dead
    /// card stops growing.
    /// </summary>
    public override void OnUsedShadowEnergy( ShadowEraCard card )
    {
        if (parent.curHealth <= 0 )
        {
            return;
        }
        // The attack change lives in baseAttack and is only visible after UpdateAttack. Max health
        // rises before the heal, so a card at full health still gains 1.
        parent.baseAttack++;
        parent.maxHealth++;
        parent.Heal(1);
        parent.UpdateAttack();
    }
}
