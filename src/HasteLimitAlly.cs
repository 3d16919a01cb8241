/// <summary>
/// An ally with two restrictions. While it can attack or defend, cards of the other side cannot use
/// haste. It also cannot be attacked by any ally whose current health is 3 or less, unless it is
/// disabled, frozen or webbed.
/// </summary>
public class HasteLimitAlly : SpecificCard {

  public HasteLimitAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 3;
    parent.maxHealth = 5;
  }

  public override bool CheckCanUseHaste(ShadowEraCard check) {
    // A disabled ally fails both checks (the tests show haste works again), so the haste block
    // lifts.
    if (parent.CanAttack() || parent.CanDefend()) {
      if (check.ownerSide != parent.ownerSide) {
        return false;
      }
    }
    return true;
  }

  public override bool CanBeAttackedBy(ShadowEraCard check, ShadowEraCard attacker) {
    if (check != parent) {
      return true;
    }
    if (attacker.cardType != CardTypeEnum.Ally) {
      return true;
    }
    // The bar is current health, not attack: an attacker at 3 health is refused, and one at 4 is
    // allowed.
    if (attacker.curHealth > 3) {
      return true;
    }
    if (parent.disabledCountdown > 0 || parent.frozenCountdown > 0 || parent.webbedCountdown > 0) {
      return true;
    }
    return false;
  }
}
