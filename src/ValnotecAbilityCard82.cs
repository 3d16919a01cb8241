using UnityEngine;

/// <summary>
/// Card 82: a common Valnotec ability that costs 3. It stays in play, and while it does your hero
/// takes 1 less combat damage.
/// </summary>
public class ValnotecAbilityCard82 : SpecificCard
{
    public ValnotecAbilityCard82 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

	public override void OnCast () {
		GameModel.AddItem(parent);
	}

	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != GameModel.GetHero(parent) || !isCombatDamage) return 0;
		return 1;
	}
}
