/*
 * A Warrior armor with three effects. Its durability regrows by one, up to 5, whenever its owner's
 * hero gains shadow energy. Its destruction deals 10 damage to that hero. Its two-energy ability
 * makes allies its owner summons afterwards enter unexhausted until OnTurnEnd resets usedAbility.
 */
using UnityEngine;

public class ShadowArmorGrowth : SpecificCard
{
	/// <summary>
	/// True from OnUseAbility until the next OnTurnEnd; while it is true, friendly summons are not
	/// exhausted.
	/// </summary>
	public bool usedAbility;

	public ShadowArmorGrowth() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Warrior;
		this.parent.cardType = CardTypeEnum.Armor;
		this.parent.castCost = 7;
		this.parent.defense = 3;
		this.parent.durability = 5;
		this.parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost()
	{
		return 2;
	}
	
	public override bool CanUseAbility()
	{
		return true;
	}
	public override void OnGainedShadowEnergy(ShadowEraCard card)
	{
		if (card != GameModel.GetHero(this.parent))
		{
			return;
		}
		// Capped at 5: a durability of 3 becomes 4, but 5 stays 5.
		if (this.parent.durability < 5)
		{
			this.parent.durability++;
			this.parent.UpdateDurability();
		}
	}
	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != this.parent)
		{
			return;
		}
		GameModel.GetHero(card).Damage(10);
	}
	public override void OnUseAbility()
	{
		this.usedAbility = true;
	}
	public override void OnSummoned(ShadowEraCard card)
	{
		if (card.ownerSide != this.parent.ownerSide)
		{
			return;
		}
		if (!this.usedAbility)
		{
			return;
		}
		card.SetExhausted(false);
	}
	public override void OnTurnEnd()
	{
		this.usedAbility = false;
	}
}
