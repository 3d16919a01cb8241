/*
 * A Mage armor with three effects. Each turn start deals 1 damage to GameModel.GetHero(). The
 * free, untargeted ability trades 2 damage to that hero for two draws. When a card from the other
 * side uses shadow energy, the armor's owner draws two cards.
 */
using UnityEngine;

public class DrawOnEnergyArmor : SpecificCard
{

	public DrawOnEnergyArmor() : base(){}

	public override void Init()
	{
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Mage;
		this.parent.cardType = CardTypeEnum.Armor;
		this.parent.castCost = 7;
		this.parent.defense = 2;
		this.parent.durability = 4;
		this.parent.usesShadowEnergy = true;
	}
	public override void OnTurnStart()
	{
		GameModel.GetHero().Damage(1);
	}
	public override bool CanUseAbility()
	{
		return true;
	}
	public override int AbilityCost()
	{
		return 0;
	}
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}
	public override void OnUseAbility()
	{
		GameModel.GetHero().Damage(2);
		GameModel.Draw(this.parent.ownerSide);
		GameModel.Draw(this.parent.ownerSide);
	}
	public override void OnUsedShadowEnergy(ShadowEraCard card)
	{
		// Same-side energy use draws nothing; only a card with a different ownerSide triggers the
		// two draws.
		if (card.ownerSide != this.parent.ownerSide)
		{
			GameModel.Draw(this.parent.ownerSide);
			GameModel.Draw(this.parent.ownerSide);
		}
	}
}
