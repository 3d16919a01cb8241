/*
 * An ally that suppresses one enemy ally's passive abilities. OnCast stores the enemy ally picked
 * during targeting, and CheckCanUsePassiveAbilities returns false for that card. OnTurnEnd and
 * OnKilled clear the stored card, so suppression lasts until the turn ends or this ally dies. The
 * ally enters play whether or not a target was picked.
 */
using System.Collections.Generic;

public class SuppressingAlly : SpecificCard {

  /// <summary>
  /// The card whose passives are off; null means none is suppressed.
  /// </summary>
  private ShadowEraCard usedOn;

  public SuppressingAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 2;
    parent.attack = 2;
    parent.maxHealth = 2;
  }

  public override int NumberOfTargets() {
    return 1;
  }

  public override bool CanCast() {
    return true;
  }

  public override List<ShadowEraCard> GetTargets() {
    return GetTargets_EnemyAllies();
  }

  public override void StartTargeting() {
    targets.Clear();
    MoveCardOutOfTheWay();
    MoveCameraToEnemy();
  }

  public override void OnCast() {
    // With no target picked, usedOn keeps its current value and only the ally is placed.
    if (targets.Count == 1) {
      usedOn = targets[0];
    }
    GameModel.AddAlly(parent);
  }

  public override bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
    if (check == usedOn) {
      return false;
    }
    return true;
  }

  public override void OnTurnEnd() {
    usedOn = null;
  }

  public override void OnKilled() {
    usedOn = null;
  }
}
