using System.Collections.Generic;

/// <summary>
/// Card 59: an uncommon Hunter item, cost 4. Its ability, for 1 resource, deals 1 damage to target
/// enemy ally.
/// </summary>
public class HunterAbilityCard59 : SpecificCard {
	
	public HunterAbilityCard59() {
	}
	
	/// <summary>
	/// Sets only the fixed card data on the parent card.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 4;
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void OnUseAbility() {
		targets[0].Damage(1, 0.5f, GameModel.GetHero(parent));
	}
	
}
