/// <summary>
/// Supplies the count that the CountBoostAlly base turns into a boost: the number of opposing
/// allies with cast cost 4 or more. Casting is gated by CanCastOnlyOneAlly with this card's own set
/// and number.
/// </summary>
public class OpposingHighCostBoostAlly : CountBoostAlly {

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

  protected override int BoostCount() {
    int value = 0;
    // 1 - ownerSide names the other side, mapping 0 to 1 and 1 to 0.
    for (int i=0; i<GameModel.AlliesCount(1 - parent.ownerSide); i++) {
      // Cost 4 counts and cost 3 does not.
      if (GameModel.GetAlly(1 - parent.ownerSide, i).castCost >= 4) {
        value++;
      }
    }
    return value;
  }

}
