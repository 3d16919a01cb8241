using System.Collections.Generic;

/// <summary>
/// Card 67: an uncommon Priest ability costing 3 that attaches to a target hero. While it is
/// attached, every card costs 1 less to cast.
/// </summary>
public class PriestAbilityCard67 : SpecificCard {

	public PriestAbilityCard67() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		if (GameModel.GetHero() != null)
			list.Add(GameModel.GetHero());
		if (GameModel.GetEnemyHero() != null && GameModel.GetEnemyHero().CanBeTargetedBy(parent))
			list.Add(GameModel.GetEnemyHero());
		return list;
	}

	public override void OnCast() {
		targets[0].AttachCard(parent);
	}

	public override int GetSummoningCostIncrease(ShadowEraCard card) {
		return -1;
	}
}
