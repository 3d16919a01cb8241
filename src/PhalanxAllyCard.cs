using UnityEngine;

/*
Uncommon Ally - 3/Warrior - 0 attack - 4 health
Phalanx, Protector

Gets +1 attack and +1 max health for each other living Phalanx ally its owner controls.
*/
public class PhalanxAllyCard : SpecificCard 
{
	/// <summary>
	/// Health bonus already applied, kept so each recount changes max health only by the difference.
	/// </summary>
	private int curHealthBoost;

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
	private int PhalanxCount()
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
	
	/// <summary>
	/// A gain adds max health and heals it; a loss removes max health and deals that much damage.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card)
	{
		int value = PhalanxCount();
		if (value > curHealthBoost) {
			parent.maxHealth += (value - curHealthBoost);
			parent.Heal(value - curHealthBoost);
		}
		else if (value != curHealthBoost) {
			parent.maxHealth -= (curHealthBoost - value);
			parent.Damage(curHealthBoost - value);
		}
		curHealthBoost = value;
		parent.UpdateAttack();
	}
	
	/// <summary>
	/// A dying Phalanx ally is still on the board here but already at 0 health, so the recount
	/// leaves it out.
	/// </summary>
	public override void OnDestroyed(ShadowEraCard card)
	{
		OnSummoned(card);
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (card != parent) {
			return 0;
		}
		return PhalanxCount();
	}
}
