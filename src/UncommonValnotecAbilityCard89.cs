using UnityEngine;

/// <summary>
/// Card 89: an uncommon Valnotec ability costing 4. It stays in play for your opponent's next three
/// turns, and meanwhile your allies take 1 less damage from every source.
/// </summary>
public class UncommonValnotecAbilityCard89 : SpecificCard
{
	private int turns = 0;

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
      }

	public override void OnCast() {
		turns = 0;
		GameModel.AddItem(parent);
	}

	/// <summary>
	/// Each end of your turn hands the turn to the opponent; the fourth one removes the card.
	/// </summary>
	public override void OnTurnEnd() {
		turns++;
		if (turns > 3)
			parent.DestroyCard();
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check.ownerSide != parent.ownerSide || check.cardType != CardTypeEnum.Ally) return 0;
		return 1;
	}
}
