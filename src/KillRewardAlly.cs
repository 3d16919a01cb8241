/// <summary>
/// An ally that rewards its side for kills. Casting is gated by CanCastOnlyOneAlly with this card's
/// own set and number. When this ally's attack leaves an enemy ally at 0 or less health, every
/// other ally on its side gains 1 max health and heals 1.
/// </summary>
public class KillRewardAlly : SpecificCard {

  public KillRewardAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 3;
    parent.maxHealth = 5;
  }

  public override bool CanCast() {
    return CanCastOnlyOneAlly(14, CardSet.Expansion);
  }

  // this works off of whether it attacked, so it can do it with attack buffs
  public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
    if (attacker != parent) {
      return;
    }
    if (target.cardType != CardTypeEnum.Ally) {
      return;
    }
    // Allies on the same side never trigger the reward, even if this ally's attack kills them.
    if (target.ownerSide == parent.ownerSide) {
      return;
    }
    // Health above 0 means the target survived, so there is no reward.
    if (target.curHealth > 0) {
      return;
    }
    for (int i=0; i<GameModel.AlliesCount(parent.ownerSide); i++) {
      ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
      if (ally != parent) {
        // Max health rises before Heal so a full ally has room: a 4/4 ally becomes 5/5.
        ally.maxHealth++;
        ally.Heal(1);
      }
    }
  }
}
