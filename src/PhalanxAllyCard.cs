using UnityEngine;

/*
Uncommon Ally - 3/Warrior - 0 attack - 4 health
Phalanx
*/
public class PhalanxAllyCard : SpecificCard 
{
	public PhalanxAllyCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		// The Phalanx subtype is this card's only special rule and is handled elsewhere. Its
		// attack is 0.
		parent.cardSubType = CardSubType.Phalanx;
		
		parent.castCost = 3;
		parent.attack = 0;
		parent.maxHealth = 4;
	}
}
