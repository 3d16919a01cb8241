/// <summary>
/// Card 58: an uncommon Hunter ally, cost 5, 3 attack, 5 health. When it is summoned and at the
/// start of each of its owner's turns, the owner's weapon gains 1 attack, up to 4.
/// </summary>
public class HunterAllyCard58 : SpecificCard {
	
	public HunterAllyCard58() {
	}

	/// <summary>
	/// Sets fixed card data; the stats are the base values, before any effects.
	/// </summary>
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	/// <summary>
	/// The gain goes on the weapon's base attack, so it stays after this ally is gone.
	/// </summary>
	private void BoostWeapon() {
		ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
		if (weapon != null && weapon.attack < 4 && weapon.canGainBonus) {
			weapon.baseAttack++;
			weapon.UpdateAttack();
		}
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (card == parent && !parent.summonedAlready) {
			BoostWeapon();
		}
	}
	
	public override void OnTurnStart() {
		BoostWeapon();
	}
	
}
