/// <summary>
/// While GameModel.usedShadowEnergy is set, this ally cannot be targeted and any damage to it is
/// cancelled in full; otherwise it behaves like a plain ally.
/// </summary>
public class ShadowEnergyImmuneAlly : SpecificCard {

  public ShadowEnergyImmuneAlly () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 3;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  public override bool CanBeTargeted(ShadowEraCard check) {
    if (check != parent) {
      return true;
    }
    if (GameModel.usedShadowEnergy) {
      return false;
    }
    return true;
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
    if (check != parent) {
      return 0;
    }
    if (GameModel.usedShadowEnergy) {
      // Returning the whole damage as reduction leaves 0 to land, however large the hit.
      return damage;
    }
    return 0;
  }
}
