public class OpposingHighCostBoostAlly : SpecificCard {

  /// <summary>
  /// Health bonus already applied, kept so each recount changes max health only by the difference.
  /// </summary>
  private int curHealthBoost;

  public OpposingHighCostBoostAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 2;
    parent.attack = 1;
    parent.maxHealth = 2;
  }

  public override bool CanCast() {
    return CanCastOnlyOneAlly(11, CardSet.Expansion);
  }

  /// <summary>
  /// Counts enemy allies with cast cost 4 or more. Going from 1 to 3 adds 2 max health and heals 2;
  /// going from 3 to 1 removes 2 and deals 2 damage.
  /// </summary>
  public override void OnSummoned(ShadowEraCard card) {
    int value = 0;
    for (int i=0; i<GameModel.AlliesCount(1 - parent.ownerSide); i++) {
      if (GameModel.GetAlly(1 - parent.ownerSide, i).castCost >= 4) {
        value++;
      }
    }
    if (value > curHealthBoost) {
      parent.maxHealth += (value - curHealthBoost);
      parent.Heal(value - curHealthBoost);
    }
    else if (value != curHealthBoost) {
      parent.maxHealth -= (curHealthBoost - value);
      parent.Damage(curHealthBoost - value);
    }
    curHealthBoost = value;
    parent.UpdateAttack();
  }

  /// <summary>
  /// Enemy allies dying can lower the count, so the same recount runs.
  /// </summary>
  public override void OnDestroyed(ShadowEraCard card) {
    OnSummoned(card);
  }

  /// <summary>
  /// Attack gets the same count directly, with no stored state.
  /// </summary>
  public override int GetAttackValueChange(ShadowEraCard card) {
    if (card != parent) {
      return 0;
    }
    int value = 0;
    for (int i=0; i<GameModel.AlliesCount(1 - parent.ownerSide); i++) {
      if (GameModel.GetAlly(1 - parent.ownerSide, i).castCost >= 4) {
        value++;
      }
    }
    return value;
  }

}
