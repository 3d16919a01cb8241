using UnityEngine;

/// <summary>
/// Card 74: a common Rogue ability that costs 3. It stays in play, and while it does your allies
/// that have stealth take 1 less damage from every source.
/// </summary>
public class RogueAbilityCard74 : SpecificCard
{
    public RogueAbilityCard74 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

	public override void OnCast () {
		GameModel.AddItem(parent);
	}

	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check.ownerSide != parent.ownerSide || check.cardType != CardTypeEnum.Ally) return 0;
		if (check.stealthCountdown == 0) return 0;
		return 1;
	}
}
