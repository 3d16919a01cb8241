using UnityEngine;

/// <summary>
/// Card 83: a common Valnotec ability costing 3. It stays in play until the start of your fourth
/// turn after it is cast. Meanwhile your hero's attacks deal 1 more damage and your hero takes 1
/// less damage from every source.
/// </summary>
public class ValnotecAbilityCard83 : SpecificCard
{
	private int turns = 0;

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
      }

	public override void OnCast() {
		turns = 0;
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart() {
		turns++;
		if (turns > 3)
			parent.DestroyCard();
	}

	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
		if (check != GameModel.GetHero(parent)) return 0;
		return 1;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != GameModel.GetHero(parent)) return 0;
		return 1;
	}
}
