/// <summary>
/// While this ally is in play, any card of the opposing side that sits in the graveyard reports as
/// untargetable; every other card stays targetable.
/// </summary>
public class GraveyardShieldAlly : SpecificCard {

  public GraveyardShieldAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 3;
    parent.attack = 2;
    parent.maxHealth = 5;
  }

  public override bool CanBeTargeted(ShadowEraCard check) {
    if (check.ownerSide != parent.ownerSide && GameModel.GraveyardContains(check)) {
      return false;
    }
    return true;
  }
}
