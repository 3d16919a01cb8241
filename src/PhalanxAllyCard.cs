using UnityEngine;

/*
Uncommon Ally - 3/Warrior - 0 attack - 4 health
Phalanx, Protector

Gets +1 attack and +1 max health for each other living Phalanx ally its owner controls.
*/
public class PhalanxAllyCard : CountBoostAlly 
{
	public PhalanxAllyCard()	{}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubType.Phalanx;
		
		parent.castCost = 3;
		parent.attack = 0;
		parent.maxHealth = 4;
	}
	
	public override bool IsProtector(ShadowEraCard checkCard)
	{
		return checkCard == parent;
	}
	
	/// <summary>
	/// Other Phalanx allies on the owner's side; one already at 0 health no longer counts.
	/// </summary>
	protected override int BoostCount()
	{
		int count = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally != parent && ally.cardSubType == CardSubType.Phalanx && ally.curHealth > 0) {
				count++;
			}
		}
		return count;
	}
}
