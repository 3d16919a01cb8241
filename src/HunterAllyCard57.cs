/// <summary>
/// Card 57: an uncommon Hunter ally, cost 3, 2 attack, 3 health. It enters play with Stealth, so
/// it cannot be attacked until its owner's next turn starts.
/// </summary>
public class HunterAllyCard57 : SpecificCard {
	
	public HunterAllyCard57() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
	/// <summary>
	/// The countdown drops at the owner's next turn start.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card) {
		if (card != parent || parent.summonedAlready) {
			return;
		}
		parent.stealthCountdown = 1;
	}
	
}
