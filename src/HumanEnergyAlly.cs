using UnityEngine;

/// <summary>
/// Unique ally that costs its owner the start-of-turn shadow energy gain in exchange for a paid
/// energy ability.
/// </summary>
public class HumanEnergyAlly : SpecificCard {
	public HumanEnergyAlly() {
	}

	public override void Init ()
	{
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		// Cost is kept at 6 rather than the listed 8.
		parent.castCost = 6; // ORIGINAL SHADOW ERA COST IS 8
		parent.attack = 2;
		parent.maxHealth = 9;
	}

	public override bool CanCast ()
	{
		// Can only cast if no other cards of the same name (Malakus Ator) are in play
		return CanCastOnlyOneAlly (151, CardSet.Expansion);
	}

	// "Whenever Ator starts that turn he doesn't gain any shadow energy"
	public override bool PreventTurnShadowEnergyGain() {
		// True on its owner's turn only, so only its own hero skips the turn-start energy gain.
		return GameModel.CurSide() == parent.ownerSide;
	}
	
	public override int AbilityCost() {
		// Spends 3 to gain 1, so use only pays off where energy matters beyond its raw count.
		return 3;
	}
	
	public override void OnUseAbility() {
		// "Gain 1 extra shadow energy"
		GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy+1);
	}
	
}
