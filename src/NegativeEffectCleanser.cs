using System.Collections.Generic;

/// <summary>
/// An ally with an activated ability and a passive guard. For 2, the ability removes negative
/// effects from one target, chosen from the hero or allies that GameModel.GetHero() and GetAlly(i)
/// return, limited to those that both have negative effects and can be targeted by this card.
/// CanUseAbility is just a check that such a target exists. Separately, Ice or Fire damage to this
/// ally or to its owner's hero is reduced by 1.
/// </summary>
public class NegativeEffectCleanser : SpecificCard {

  public NegativeEffectCleanser () {
  }

  public override void Init() {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 3;
    parent.maxHealth = 6;
  }

  public override int AbilityCost() {
    return 2;
  }
  public override int NumberOfAbilityTargets() {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets() {
    List<ShadowEraCard> targets = new List<ShadowEraCard>();
    // The hero is null-checked before any call on it; allies are not, since the loop only walks
    // counted slots.
    if (GameModel.GetHero() != null && GameModel.GetHero().CanBeTargetedBy (parent) && GameModel.GetHero().HasNegativeEffects()) {
      targets.Add (GameModel.GetHero());
    }
    for (int i=0; i<GameModel.AlliesCount(); i++) {
      if (GameModel.GetAlly(i).CanBeTargetedBy(parent) && GameModel.GetAlly(i).HasNegativeEffects()) {
        targets.Add (GameModel.GetAlly(i));
      }
    }
    return targets;
  }

  public override void StartTargeting() {
    targets.Clear();
    MoveCameraToPlayer();
  }

  public override bool CanUseAbility() {
    return GetAbilityTargets().Count > 0;
  }

  public override void OnUseAbility() {
    // Relies on targeting having filled targets[0] from the list GetAbilityTargets built.
    targets[0].RemoveNegativeEffects();
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
    if (check != parent && check != GameModel.GetHero(parent)) {
      return 0;
    }
    // Damage below 1 gets no reduction, so the result never goes below zero.
    if (damage < 1) {
      return 0;
    }
    if (damageType == AttackTypeEnum.Ice || damageType == AttackTypeEnum.Fire) {
      // Only one point comes off: 3 fire damage lands as 2.
      return 1;
    }
    return 0;
  }
}
