/// <summary>
/// Sets up an ally's stats and hooks two rules onto it. GetDamageReduction cuts combat damage that
/// an ally or hero deals to this card down to exactly 1 point. GetAttackValueChange adds 1 attack
/// while another ally with set Expansion and number 8 stands on the owner's side. OnSummoned
/// recomputes attack so that bonus counts from the moment the card lands.
/// </summary>
public class DamageReducingAlly : SpecificCard {

  public DamageReducingAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 4;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  /// <summary>
  /// Combat damage from allies or hero weapons is reduced to exactly 1; other damage passes through in
  /// full.
  /// </summary>
  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
    if (check != parent) {
      return 0;
    }
    if (!isCombatDamage) {
      return 0;
    }
    if (attacker.cardType == CardTypeEnum.Ally || attacker.cardType == CardTypeEnum.Hero) {
      // Returning damage - 1 leaves 1 point to land: 3 incoming gives a reduction of 2, so the
      // card takes 1.
      return damage - 1;
    }
    return 0;
  }

  public override void OnSummoned(ShadowEraCard card) {
    // Recomputes attack on arrival so GetAttackValueChange is applied at once, not only at the
    // next refresh.
    parent.UpdateAttack();
  }

  public override int GetAttackValueChange(ShadowEraCard card) {
    if (card != parent) {
      return 0;
    }
    // Returns on the first match, so two or more qualifying copies still give only +1; the parent
    // itself is skipped.
    for (int i=0; i<GameModel.AlliesCount(parent.ownerSide); i++) {
      ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
      if (ally != parent && ally.cardSet == CardSet.Expansion && ally.cardNumber == 8) {
        return 1;
      }
    }
    return 0;
  }

}
