/// <summary>
/// Card 63: a common Priest ally, cost 4, 2 attack, 4 health. While it is in play, the cards in its
/// owner's hand that cost 5 or more cost 1 less (HandCostReducingAlly). While it carries an
/// attachment it takes 1 less damage and has Steadfast.
/// </summary>
public class PriestAllyCard63 : HandCostReducingAlly {

	public PriestAllyCard63() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	protected override bool IsReduced(ShadowEraCard card) {
		return card.castCost >= 5;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent || parent.attachedCards.Count == 0) {
			return 0;
		}
		return 1;
	}
	
	public override bool CheckHasSteadfast(ShadowEraCard check) {
		return check == parent && parent.attachedCards.Count > 0;
	}
}
