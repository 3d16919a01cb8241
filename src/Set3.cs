/*
 * Defines per-card behaviour for a set of hero and ally cards, each a SpecificCard subclass that
 * acts on its parent card and the shared GameModel. Init sets base stats. Abilities follow a
 * common pattern: CanUseAbility usually checks GetAbilityTargets, StartTargeting clears the old
 * selection and moves the camera, and OnUseAbility acts on the chosen targets list. Ongoing
 * effects are kept in per-instance flags that are set when the ability is used and cleared in
 * OnTurnStart or OnTurnEnd. GetAttackValueChange, GetDamageReduction, CanBeAttacked or
 * CanOpponentDefend report those effects when asked, while AI_ActionScore and AI_PickBestTarget
 * let the computer player rate an action and choose its target.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Hero with 28 health whose ability takes a weapon from the hand, plays it, and raises that
/// weapon's base attack by one.
/// </summary>
public class WeaponBuffingHeroCard : SpecificCard
{
  public WeaponBuffingHeroCard() {}
  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 28;
  }

  public override bool CanUseAbility()
  {
    // Usable only while the hand holds at least one weapon card; an empty hand gives zero targets,
    // so this returns false.
    if (GetAbilityTargets().Count <= 0)
      return false;
    else
      return true;
  }

  public override int AbilityCost()
  {
    return 4;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    // Scans the whole hand on each call and collects weapon cards in hand order; nothing is
    // cached, so the list matches the hand at the moment of asking.
    for (int i=0; i<GameModel.HandCount(); i++)
    {
      ShadowEraCard card = GameModel.GetHand(i);
      if ( card.cardType == CardTypeEnum.Weapon)
        retval.Add(card);
    }

    return retval;
  }

  public override void StartTargeting()
  {
    ClearTargets();
    // The targets come from the hand, so the camera moves there after any earlier choice is
    // cleared.
    CameraControl.MoveCamera(CameraControl.CameraPosition.Hand);
  }

  public override void OnUseAbility()
  {
    // The weapon leaves the hand before OnCast runs, then the hand display is refreshed; the
    // attack bonus is applied last, after casting.
    GameModel.RemoveHand(targets[0]);
    targets[0].OnCast();
    UpdateHand();

    // UpdateAttack is called right after the base value changes so the new value is applied.
    targets[0].baseAttack++;
    targets[0].UpdateAttack();
  }

  public override float AI_ActionScore()
  {
    // any card is fine, so long as we don't have a weapon out already
    if ( !CanUseAbility() )
      return -100;

    // A weapon already in play for this hero scores the same -100 as having no weapon in hand, so
    // the AI plays one this way only when none is equipped.
    if ( GameModel.GetWeapon(parent) != null)
      return -100;

    return 100;
  }
}

/// <summary>
/// Hero with 26 health whose ability deals 3 fire damage to one targetable enemy ally and then
/// draws a card.
/// </summary>
public class FireStrikeDrawHeroCard : SpecificCard
{
  public FireStrikeDrawHeroCard() {}
  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 26;
  }
  public override int AbilityCost()
  {
    return 4;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    // Only enemy allies are scanned, and each must pass CanBeTargetedBy for this hero.
    for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
    {
      ShadowEraCard check = GameModel.GetEnemyAlly(i);
      if (check.CanBeTargetedBy(parent) == true )
        retval.Add(check);
    }

    return retval;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }
  public override bool CanUseAbility()
  {
    return (GetAbilityTargets().Count > 0);
  }

  public override void OnUseAbility()
  {
    targets[0].Damage(3, 0.0f, parent, false, false, AttackTypeEnum.Fire);
    // The draw happens whatever the damage did to the target, and it goes to the side whose turn
    // it is, not to parent.ownerSide.
    GameModel.Draw(GameModel.CurSide());
  }

  public override float AI_ActionScore()
  {
    // The score depends only on hand size: with 0 to 3 cards it is 20, with 4 or more it is 5;
    // neither value is negative.
    if ( GameModel.HandCount() < 4)
      return 20;

    return 5;
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    // Uses the shared damage-based picker with the same 3 damage the ability deals.
    return BestTargetForDamage(GetAbilityTargets(), 3);
  }
}

/// <summary>
/// Hero with 26 health that returns an ally from the graveyard straight to the field.
/// </summary>
public class GraveyardAllyRecallCard : SpecificCard
{
  public GraveyardAllyRecallCard() {}
  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 26;
  }
  public override int AbilityCost()
  {
    return 4;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.GraveyardCount(); i++)
    {
      ShadowEraCard test = GameModel.GetGraveyard(i);
      // A graveyard card qualifies only if it is an ally, is targetable by this hero and passes
      // its own CanCast check, so allies that could not be cast normally are left out.
      if ( test.cardType == CardTypeEnum.Ally && test.CanBeTargetedBy(parent) == true && test.CanCast() == true )
        retval.Add(test);
    }
    return retval;
  }

  public override void StartTargeting()
  {
    // Targets are picked from the graveyard list, so no camera move is made and only the old
    // choice is cleared.
    ClearTargets();
  }

  public override bool CanUseAbility()
  {
    return (GetAbilityTargets().Count > 0);
  }

  public override void OnUseAbility()
  {
    GraveyardListDisplay.CloseGraveyard();
    // summonedAlready is set before the card is added, so summon-time effects later in this file
    // that return early on this flag do not fire for a recalled ally.
    targets[0].summonedAlready = true;
    GameModel.RemoveGraveyard(targets[0]);
    GameModel.AddAlly(targets[0]);
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    // find the highest
    int bestScore = 0;
    ShadowEraCard bestCard = null;
    List<ShadowEraCard> abilityTargets = GetAbilityTargets();
    // Keeps the highest castCost; because the comparison is >=, a tie goes to the later card in
    // the list, and an empty list returns null.
    for (int i=0; i<abilityTargets.Count; i++)
    {
      if ( abilityTargets[i].castCost >= bestScore)
      {
        bestScore = abilityTargets[i].castCost;
        bestCard = abilityTargets[i];
      }
    }
    return bestCard;
  }
  public override float AI_ActionScore()
  {
    if ( CanUseAbility() == false)
      return -100;

    ShadowEraCard card = AI_PickBestTarget();
    // Worth doing only when the best ally costs at least 3: a best cost of 4 scores 200, a best
    // cost of 2 scores -100.
    if ( card.castCost >= 3)
      return 200;

    return -100;
  }
}
/// <summary>
/// Hero with 28 health whose ability gives its equipped weapon +2 attack and makes its attacks
/// undefendable until the next OnTurnStart.
/// </summary>
public class WeaponEnhancerHeroCard : SpecificCard
{
  public WeaponEnhancerHeroCard() {}

  /// <summary>
  /// True from ability use until the next OnTurnStart; every bonus in this class reads it.
  /// </summary>
  bool isUsedAbility;

  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 28;
  }

  public override int AbilityCost()
  {
    return 3;
  }

  public override bool CanUseAbility()
  {
    // No target or condition is checked, so the ability is always available, even without a
    // weapon.
    return true;
  }

  public override bool CanOpponentDefend(ShadowEraCard opponent)
  {
    // While the flag is set no opponent may defend; the card passed in is not looked at.
    if ( isUsedAbility == true )
      return false;
    return true;
  }

  public override void OnUseAbility()
  {
    isUsedAbility = true;
    // The flag is set even with no weapon equipped, so a weapon summoned later gets the bonus
    // through OnSummoned.
    ShadowEraCard weapon = GameModel.GetWeapon(parent);
    if ( weapon != null)
      weapon.UpdateAttack();
  }

  public override void OnSummoned (ShadowEraCard card)
  {
    // Refreshes a weapon that arrives on this side while the effect is active so its attack picks
    // up the +2.
    if ( isUsedAbility == true && card.cardType == CardTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
      card.UpdateAttack();
  }

  public override int GetAttackValueChange(ShadowEraCard card)
  {
    // The +2 applies only to the weapon GameModel reports for this hero; any other card gets 0.
    if ( isUsedAbility == true && card == GameModel.GetWeapon(parent) )
      return 2;
    return 0;
  }

  public override void OnTurnStart()
  {
    if ( isUsedAbility == true )
    {
      // The flag is cleared before UpdateAttack, so the refresh sees GetAttackValueChange return 0
      // and drops the bonus.
      isUsedAbility = false;
      ShadowEraCard weapon = GameModel.GetWeapon(parent);
      if ( weapon != null )
        weapon.UpdateAttack();
    }
  }
}

/// <summary>
/// Hero with 28 health whose ability makes itself and its side's allies unattackable until the next
/// OnTurnStart.
/// </summary>
public class ShieldingPriestHeroCard : SpecificCard
{
  public ShieldingPriestHeroCard() {}

  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 28;
  }

  public override int AbilityCost()
  {
    return 3;
  }

  /// <summary>
  /// Set by the ability and cleared at OnTurnStart; CanBeAttacked reads it.
  /// </summary>
  bool usedAbility;

  //nobody can block me
  public override bool CanUseAbility()
  {
    // While unused the ability is always available; once used, it stays available only if the hero
    // or some friendly ally can still be targeted by this hero.
    if ( usedAbility == false )
      return true;

    if ( parent.CanBeTargetedBy(parent) == true )
      return true;

    for (int i=0; i<GameModel.AlliesCount(); i++)
    {
      ShadowEraCard ally = GameModel.GetAlly(i);
      if ( ally.CanBeTargetedBy(parent) == true )
        return true;
    }
    return false;
  }

  public override bool CanBeAttacked(ShadowEraCard check)
  {
    // Blocks attacks on the hero and on every ally of the hero's side; other card types and the
    // other side stay attackable.
    if ( usedAbility == true )
    {
      if ( check == parent )
        return false;
      if ( check.cardType == CardTypeEnum.Ally && check.ownerSide == parent.ownerSide )
        return false;
    }

    return true;
  }


  public override void OnUseAbility()
  {
    usedAbility = true;

    // Only the flag carries the effect; these calls play a visual on the hero and on each ally but
    // change no stats.
    DoEffect("sfx/PriestBuff", parent, 3);

    for (int i=0; i<GameModel.AlliesCount(); i++)
    {
      ShadowEraCard test = GameModel.GetAlly(i);
      DoEffect("sfx/PriestBuff", test, 3);
    }

  }

  public override void OnTurnStart()
  {
    if ( usedAbility == true )
      usedAbility = false;
  }
  public override float AI_ActionScore()
  {
    // Rated only when at least 2 enemy allies are in play: with one enemy ally the score is -100
    // even if the ability is usable.
    if ( CanUseAbility() == true && GameModel.EnemyAlliesCount() >= 2)
      return 100;

    return -100;
  }

}

/// <summary>
/// Hero with 28 health whose ability gives one friendly ally +1 attack and, when allowed, +3 max
/// health with a matching restore.
/// </summary>
public class AllyHealthBoosterHeroCard : SpecificCard
{
  public AllyHealthBoosterHeroCard() {}

  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 28;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override int AbilityCost()
  {
    return 3;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_FriendlyAllies();
  }

  public override void StartTargeting()
  {
    targets.Clear();
    MoveCameraToPlayer();
  }

  public override void OnUseAbility()
  {
    UpdateHand();

    // Input is blocked after the hand refresh and before the stat changes and the visual.
    BlockInput(4);
    targets[0].baseAttack++;
    targets[0].UpdateAttack();

    if ( targets[0].CanIncreaseMaxHealth() == true )
    {
      // Max health rises by 3, and the negative Damage call is used to add the same 3 back to
      // current health; both are skipped when the card cannot raise max health, leaving only the
      // attack gain.
      targets[0].maxHealth += 3;
      targets[0].Damage(-3, 0.5f);
    }

    DoEffect("sfx/PriestBuff", targets[0], 3);
  }

  public override bool CanUseAbility()
  {
    return ( GetAbilityTargets().Count > 0);
  }

  public override float AI_ActionScore()
  {
    ShadowEraCard card = AI_PickBestTarget();

    // Scores 100 only when the chosen ally is missing 3 or more health: 2 of 6 scores 100, 4 of 6
    // scores -100.
    if ( card.maxHealth - card.curHealth >= 3)
      return 100;
    return -100;
  }
  public override ShadowEraCard AI_PickBestTarget()
  {
    List<ShadowEraCard> damaged = GetAbilityTargets();

    // Starts from the first ally and a lowestHealth of 99, so any ally the loop accepts replaces
    // them.
    ShadowEraCard retval = damaged[0];
    int lowestHealth = 99;

    for (int i=0; i<damaged.Count; i++)
    {
      // Keeps the ally with the lowest curHealth, with ties going to the later one; the loop never
      // picks the Crystals card numbered 41, though the starting value is the first ally whoever
      // that is.
      if ( damaged[i].curHealth <= lowestHealth )
      {
        if ( damaged[i].cardNumber == 41 && damaged[i].cardSet == CardSet.Crystals )
          continue;
        retval = damaged[i];
        lowestHealth = damaged[i].curHealth;
      }
    }
    return retval;
  }

}

/// <summary>
/// Hero with 28 health whose ability hits two different enemies for 3 electric damage each.
/// </summary>
public class DoubleElectricStrikeHeroCard : SpecificCard
{
  public DoubleElectricStrikeHeroCard() {}

  public override void Init()
  {
    parent.cardType = CardTypeEnum.Hero;
    parent.maxHealth = 28;
  }

  public override int AbilityCost()
  {
    return 4;
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count > 0 )
      return true;
    return false;
  }

  public override void StartTargeting()
  {
    targets.Clear();
    MoveCameraToEnemy();
  }

  public override List<ShadowEraCard> GetTargets()
  {
    // General targeting and ability targeting share the same list of different enemies.
    return GetAbilityTargets();
  }
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_DifferentEnemies();
  }
  public override int NumberOfAbilityTargets()
  {
    // Two targets are collected before OnUseAbility runs; the loop there handles however many are
    // in the list.
    return 2;
  }

  public override void OnUseAbility()
  {
    // The camera widens to show both sides, then each target gets a visual and 3 electric damage;
    // the list is emptied afterwards so the selection is not carried over.
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    UpdateHand();
    for (int i=0; i<targets.Count; i++)
    {
      DoEffect("sfx/ArcaneMage", targets[i], 6);
      targets[i].Damage(3, 4.0f, parent, false, false, AttackTypeEnum.Electric);
    }
    targets.Clear();
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    return BestTargetForDamage(GetAbilityTargets(), 3);
  }

  public override void OnTurnStart()
  {
    // Targets are also cleared at each turn start, dropping any half-made selection.
    targets.Clear();
  }
}


/// <summary>
/// Ally costing 3 with 3 attack and 4 health whose ability distracts one enemy ally for 1.
/// </summary>
public class DistractingAllyCard : SpecificCard
{
  public DistractingAllyCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  public override int AbilityCost()
  {
    return 2;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
    {
      ShadowEraCard check = GameModel.GetEnemyAlly(i);
      // Enemy allies still distracted, with a countdown above 0, are left out, so the ability
      // cannot be spent twice on one card.
      if ( check.CanBeTargetedBy(parent) == true && check.distractedCountdown <= 0 )
        retval.Add(check);
    }

    return retval;
  }

  public override void OnUseAbility()
  {
    targets[0].Distract(1);
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count > 0 )
      return true;
    return false;
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    // Uses the shared disable picker over the same filtered list.
    return BestTargetToDisable(GetAbilityTargets());
  }

}

/// <summary>
/// Ally costing 2 with 2 attack and 2 health; CanOpponentDefend returns false for it in every case.
/// </summary>
public class UndefendableVanillaCard : SpecificCard
{
  public UndefendableVanillaCard() {}

  public override void Init()
  {
    parent.castCost = 2;
    parent.attack = 2;
    parent.maxHealth = 2;
  }

  public override bool CanOpponentDefend(ShadowEraCard obj)
  {
    return false;
  }
}


/// <summary>
/// Ally costing 4 with 2 attack and 3 health that, on its first summon, destroys an enemy resource
/// when the enemy has at least as many resources.
/// </summary>
public class ResourceDestroyerCard : SpecificCard
{
  public ResourceDestroyerCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.maxHealth = 3;
    parent.attack = 2;
  }

  public override void OnSummoned (ShadowEraCard obj)
  {
    // Runs only for this card's own summon and not when summonedAlready is set, as it is for the
    // graveyard recall above.
    if ( parent.summonedAlready == true )
      return;

    if ( obj != parent )
      return;

    // Skipped when the enemy has fewer resources than this side or none at all: 5 against 5 or 6
    // against 5 destroys one, 4 against 5 does not.
    if ( GameModel.EnemyResourcesCount() < GameModel.ResourcesCount() || GameModel.EnemyResourcesCount() == 0 )
      return;

    MoveCameraToEnemy();
    DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3 );
    // The first enemy resource in GameModel's list is the one that gets the visual and 99 damage.
    GameModel.GetEnemyResource(0).Damage(99, 3);
  }

}

/// <summary>
/// Ally costing 4 with 3 attack and 4 health that, on its first summon, moves one item card from
/// the graveyard back to the hand.
/// </summary>
public class GraveyardItemRecallerCard : SpecificCard
{
  public GraveyardItemRecallerCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  public override void OnSummoned (ShadowEraCard obj)
  {
    if ( parent.summonedAlready == true )
      return;

    if ( obj != parent )
      return;

    int numGrave = GameModel.GraveyardCount();
    // Walks the graveyard from the last index down and stops after the first card that is an item
    // and targetable, so the qualifying card with the highest index is taken.
    for (int i=numGrave-1; i>=0; i--)
    {
      ShadowEraCard card = GameModel.GetGraveyard(i);
      if ( card.isItemCard == false )
        continue;
      if ( card.CanBeTargetedBy(parent) == false )
        continue;

      // The card is added to the hand before it leaves the graveyard.
      GameModel.AddHand(card);
      GameModel.RemoveGraveyard(card);
      break;
    }

  }

}

/// <summary>
/// Ally costing 1 with 1 attack and 1 health that may enter play ready to act instead of exhausted.
/// </summary>
public class HasteGrantingCard : SpecificCard
{
  public HasteGrantingCard() {}

  public override void Init()
  {
    parent.castCost = 1;
    parent.attack = 1;
    parent.maxHealth = 1;
  }
  public override void OnSummoned (ShadowEraCard card)
  {
    if ( card != parent )
      return;
    // cannot add exhausted for wolf
    for (int i=0; i<parent.attachedCards.Count; i++)
    {
      // The attached-card check comes before every other check, so an attached Crystals card
      // numbered 89 ends the method at once.
      if ( parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == CardSet.Crystals )
        return;
    }
    if ( parent.summonedAlready == true )
      return;
    // Haste applies only on a fresh summon, with justSummoned true and summonedAlready false, and
    // only when GameModel allows haste for this card; then the card is un-exhausted.
    if ( parent.justSummoned == false )
      return;

    if ( GameModel.CheckCanUseHaste(parent) == false)
      return;

    parent.SetExhausted(false);
  }
}
/// <summary>
/// Ally costing 2 with 2 attack and 3 health and no ability.
/// </summary>
public class VanillaTripleHealthCard : SpecificCard
{
  public VanillaTripleHealthCard() {}

  public override void Init()
  {
    parent.castCost = 2;
    parent.maxHealth = 3;
    parent.attack = 2;
  }
}

/// <summary>
/// Ally costing 1 with 0 attack and 2 health that reports itself, and only itself, as a protector.
/// </summary>
public class ProtectorCard : SpecificCard
{
  public ProtectorCard() {}

  public override void Init()
  {
    parent.castCost = 1;
    parent.attack = 0;
    parent.maxHealth = 2;
  }

  public override bool IsProtector(ShadowEraCard checkCard)
  {
    if ( checkCard != parent )
      return false;

    return true;
  }
}

/// <summary>
/// Ally costing 4 with 3 attack and 4 health that gains +1 attack while its side has 3 or more
/// allies and takes 1 less non-combat damage.
/// </summary>
public class RallyingGuardCard : SpecificCard
{
  public RallyingGuardCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  public override void OnSummoned (ShadowEraCard card)
  {
    // A summon on its own side can change the ally count, so attack is refreshed; summons on the
    // other side are ignored.
    if ( card.ownerSide != parent.ownerSide )
      return;

    parent.UpdateAttack();
  }

  public override int GetAttackValueChange(ShadowEraCard card)
  {
    if ( card != parent )
      return 0;

    // With 3 or more allies on the owner's side it gets +1; with 2 it gets 0.
    if ( GameModel.AlliesCount(parent.ownerSide) >= 3)
      return 1;

    return 0;
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    // Reduces only damage that is not combat damage, by 1, whatever the amount or type.
    if ( check == parent && isCombatDamage == false )
      return 1;

    return 0;
  }
}
/// <summary>
/// Ally costing 5 with 4 attack and 3 health that CanBeAttacked always rules out as an attack
/// target.
/// </summary>
public class SelfShieldedCard : SpecificCard
{
  public SelfShieldedCard() {}

  public override void Init()
  {
    parent.castCost = 5;
    parent.maxHealth = 3;
    parent.attack = 4;
  }
  public override bool CanBeAttacked(ShadowEraCard check)
  {
    if ( check == parent )
      return false;
    return true;
  }

}

/// <summary>
/// Ally costing 2 with 3 attack and 1 health and no ability.
/// </summary>
public class LightweightAttackerCard : SpecificCard
{
  public LightweightAttackerCard() {}

  public override void Init()
  {
    parent.castCost = 2;
    parent.maxHealth = 1;
    parent.attack = 3;
  }
}

/// <summary>
/// Ally costing 5 with 3 attack and 6 health that sets to 0 the base attack of any card it deals
/// attack damage to.
/// </summary>
public class AttackNullifierCard : SpecificCard
{
  public AttackNullifierCard() {}

  public override void Init()
  {
    parent.castCost = 5;
    parent.maxHealth = 6;
    parent.attack = 3;
  }

  public override void OnAttackDamage (ShadowEraCard attacker, ShadowEraCard target)
  {
    // Reacts only when this card is the attacker; the target's base attack is zeroed, then
    // UpdateAttack is called to apply it.
    if ( attacker != parent )
      return;
    target.baseAttack = 0;
    target.UpdateAttack();
  }
}
/// <summary>
/// Ally costing 3 with 2 attack and 4 health that gives each ally on its side +1 attack while its
/// aura is active.
/// </summary>
public class AllyAttackAuraCard : SpecificCard
{
  public AllyAttackAuraCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.maxHealth = 4;
    parent.attack = 2;
  }

  /// <summary>
  /// Turned on at turn start and on this card's own summon; turned off at turn end, and on a
  /// control change or death during its owner's turn.
  /// </summary>
  bool abilityActive;

  public override bool CanCast()
  {
    // Casting is limited through CanCastOnlyOneAlly with number 32 in the Crystals set.
    return CanCastOnlyOneAlly(32, CardSet.Crystals);
  }

  public override void OnTurnStart()
  {
    abilityActive = true;
    // After the flag changes, every ally GameModel lists is refreshed so the +1 shows or goes away
    // at once.
    for (int i=0; i<GameModel.AlliesCount(); i++)
    {
      ShadowEraCard ally = GameModel.GetAlly(i);
      ally.UpdateAttack();
    }
  }

  public override void OnSummoned (ShadowEraCard obj)
  {
    // On its own summon the aura switches on at once by reusing OnTurnStart; a later friendly
    // summon only refreshes that card.
    if ( obj == parent )
      OnTurnStart();
    else if ( obj.ownerSide == parent.ownerSide )
      obj.UpdateAttack();
  }

  public override void ChangeControl(ShadowEraCard card)
  {
    Debug.Log("Aldon ChangeControl");
    // Turns the aura off only when the current side is the owner's; at other times nothing is
    // refreshed here.
    if ( GameModel.CurSide() == parent.ownerSide ) //okay for crystals
      OnTurnEnd();
  }

  public override void OnKilled()
  {
    if ( GameModel.CurSide() == parent.ownerSide ) //okay for crystals
      OnTurnEnd();
  }
  public override void OnTurnEnd()
  {
    abilityActive = false;
    for (int i=0; i<GameModel.AlliesCount(); i++)
    {
      ShadowEraCard ally = GameModel.GetAlly(i);
      ally.UpdateAttack();
    }
  }

  public override int GetAttackValueChange(ShadowEraCard card)
  {
    // Grants +1 only while active, only to allies, and only to those on the same side as this
    // card.
    if ( abilityActive == false )
      return 0;
    if ( card.cardType != CardTypeEnum.Ally )
      return 0;
    if ( card.ownerSide != parent.ownerSide )
      return 0;

    return 1;
  }
}

/// <summary>
/// Ally costing 3 with 2 attack and 4 health whose ability adds 1 durability to one friendly
/// weapon.
/// </summary>
public class DurabilityBoosterCard : SpecificCard
{
  public DurabilityBoosterCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.attack = 2;
    parent.maxHealth = 4;
  }

  public override int AbilityCost()
  {
    return 2;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.ItemsCount(); i++)
    {
      ShadowEraCard check = GameModel.GetItems(i);
      // A weapon must be targetable and have canGainBonus set; other entries in the item list are
      // skipped.
      if ( check.cardType == CardTypeEnum.Weapon && check.CanBeTargetedBy(parent) == true && check.canGainBonus == true )
        retval.Add(check);
    }

    return retval;
  }

  public override void OnUseAbility()
  {
    // Durability is changed directly, then UpdateDurability is called to apply it.
    targets[0].durability++;
    targets[0].UpdateDurability();
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count > 0 )
      return true;
    return false;
  }

  public override void StartTargeting()
  {
    targets.Clear();
    MoveCameraToPlayer();
  }

}

/// <summary>
/// Ally costing 2 with 0 attack and 4 health whose ability gives a friendly ally +2 max health and
/// heals 2, locked while the last buffed card stays in play.
/// </summary>
public class BuffedAllyHealerCard : SpecificCard
{
  public BuffedAllyHealerCard() {}

  public override void Init()
  {
    parent.castCost = 2;
    parent.attack = 0;
    parent.maxHealth = 4;
  }

  public override int AbilityCost()
  {
    return 1;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_FriendlyAllies();
  }

  /// <summary>
  /// Holds the last ally buffed; while that card is still among the allies, CanUseAbility returns
  /// false.
  /// </summary>
  public ShadowEraCard buffedCard;
  public override void OnUseAbility()
  {
    // When max health cannot grow no heal happens, but the card is still recorded, so the lock
    // applies even when nothing changed.
    if ( targets[0].CanIncreaseMaxHealth() == true )
    {
      targets[0].maxHealth+=2;
      targets[0].Heal(2);
    }
    buffedCard = targets[0];
  }
  public override void OnSummoned(ShadowEraCard card)
  {
    // A new summon of the recorded card, such as replaying it from hand, clears the record.
    if ( card == buffedCard )
      buffedCard = null;
  }
  public override bool CanUseAbility()
  {
    // Drops the record once the card is found in the graveyard or hand, so the lock lifts after it
    // leaves play.
    if ( buffedCard != null && GameModel.GraveyardContains(buffedCard) )
      buffedCard = null;
    else if ( buffedCard != null && GameModel.HandContains(buffedCard))
      buffedCard = null;

    // cannot use if buffed card is on the field
    if ( buffedCard != null && GameModel.AlliesContains(buffedCard) )
      return false;

    if ( GetAbilityTargets().Count == 0 )
      return false;

    return true;
  }

  public override void StartTargeting()
  {
    targets.Clear();
    MoveCameraToPlayer();
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    ShadowEraCard best = null;
    int bestScore = -99;

    // Picks the ally with the highest castCost plus attack, keeping the first one found on ties: a
    // 3-cost 2-attack ally scores 5 and beats a 2-cost 2-attack ally at 4. GetAbilityTargets is
    // rebuilt on every step.
    for (int i=0; i<GetAbilityTargets().Count; i++)
    {
      ShadowEraCard test = GetAbilityTargets()[i];

      int score = test.castCost + test.attack;
      if ( score > bestScore)
      {
        bestScore = score;
        best = test;
      }

    }
    return best;
  }

}
/// <summary>
/// Ally costing 3 with 3 attack and 3 health that, on its first summon, takes 1 shadow energy from
/// the enemy hero and gives its own hero +1 max health and 1 healing.
/// </summary>
public class EnergyDrainerCard : SpecificCard
{
  public EnergyDrainerCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.attack = 3;
    parent.maxHealth = 3;
  }

  public override void OnSummoned (ShadowEraCard card)
  {
    if ( parent.summonedAlready == true )
      return;

    if ( card != parent )
      return;

    // Energy is read and then written back one lower through SetShadowEnergy.
    int energy = GameModel.GetEnemyHero().shadowEnergy;
    GameModel.GetEnemyHero().SetShadowEnergy(energy-1);
    GameModel.GetHero().maxHealth++;
    GameModel.GetHero().Heal(1);
  }

}

/// <summary>
/// Ally costing 5 with 2 attack, 5 health and fang attacks that takes 2 less from every damage
/// source.
/// </summary>
public class ArmoredFangsCard : SpecificCard
{
  public ArmoredFangsCard() {}

  public override void Init()
  {
    parent.castCost = 5;
    parent.attack = 2;
    parent.maxHealth = 5;
    parent.attackType = AttackTypeEnum.Fangs;
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    // Returns 2 for any damage to this card, whatever its type and whether or not it is combat
    // damage.
    if ( check == parent )
      return 2;

    return 0;
  }

}

/// <summary>
/// Ally costing 4 with 2 attack, 4 health and fang attacks that uses shadow energy; its ability
/// sets an enemy ally's base attack to 0.
/// </summary>
public class EnergyNullifierFangsCard : SpecificCard
{
  public EnergyNullifierFangsCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.attack = 2;
    parent.maxHealth = 4;
    parent.attackType = AttackTypeEnum.Fangs;
    parent.usesShadowEnergy = true;
  }

  public override int AbilityCost()
  {
    return 1;
  }
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_EnemyAllies();
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }
  public override bool CanUseAbility()
  {
    // Requires the owning hero to have at least 1 shadow energy and at least one enemy ally
    // target.
    bool hasShadowEnergy = ( GameModel.GetHero(parent).shadowEnergy > 0 ) ? true : false;
    if ( hasShadowEnergy == true && GetAbilityTargets().Count > 0 )
      return true;

    return false;
  }

  public override void OnUseAbility()
  {
    targets[0].baseAttack = 0;
    targets[0].UpdateAttack();
  }
}

/// <summary>
/// Ally costing 4 with 2 attack and 2 health that draws two cards for its owner when killed.
/// </summary>
public class DrawOnDeathCard : SpecificCard
{
  public DrawOnDeathCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.attack = 2;
    parent.maxHealth = 2;
  }

  public override void OnKilled()
  {
    // let this be in graveyard before checking if we should draw
    if (GameModel.GraveyardContains(parent) == true || parent.curHealth == 0)
    {
      // Draws when the card is found in the graveyard or its health is exactly 0; the two separate
      // calls give two cards, both to parent.ownerSide rather than to the current side.
      GameModel.Draw(parent.ownerSide);
      GameModel.Draw(parent.ownerSide);
    }
  }
}

/// <summary>
/// Ally costing 5 with 4 attack, 5 health and fang attacks, limited by CanCastOnlyOneAlly with
/// number 39; unlike the other cards here, Init also sets curHealth.
/// </summary>
public class CrystalFangedCard : SpecificCard
{
  public CrystalFangedCard() {}

  public override void Init()
  {
    parent.castCost = 5;
    parent.attack = 4;
    parent.curHealth = 5;
    parent.maxHealth = 5;
    parent.attackType = AttackTypeEnum.Fangs;
  }

  public override bool CanCast()
  {
    return CanCastOnlyOneAlly(39, CardSet.Crystals);
  }
}

/// <summary>
/// Ally costing 6 with 3 attack and 8 health that is a protector, is limited by CanCastOnlyOneAlly
/// with number 40, and whose ability gives another friendly ally +1 attack, +1 max health and 1
/// healing.
/// </summary>
public class AllyTrainerCard : SpecificCard
{
  public AllyTrainerCard() {}

  public override void Init()
  {
    parent.castCost = 6;
    parent.maxHealth = 8;
    parent.attack = 3;
  }

  public override bool IsProtector(ShadowEraCard checkCard)
  {
    if ( checkCard != parent )
      return false;

    return true;
  }

  public override bool CanCast()
  {
    return CanCastOnlyOneAlly(40, CardSet.Crystals);
  }
  public override int AbilityCost()
  {
    return 3;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.AlliesCount(); i++)
    {
      ShadowEraCard test = GameModel.GetAlly(i);
      // The trainer skips itself, so with no other targetable ally the ability is unavailable.
      if ( test == parent )
        continue;

      if ( test.CanBeTargetedBy(parent) )
        retval.Add(test);
    }
    return retval;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count == 0)
      return false;

    return true;
  }
  public override void OnUseAbility()
  {
    if ( targets[0].CanIncreaseMaxHealth() == true )
      targets[0].maxHealth++;
    // Attack and heal are applied even when max health cannot rise.
    targets[0].baseAttack++;
    targets[0].Heal(1);
    targets[0].UpdateAttack();
    DoEffect("sfx/PriestBuff", targets[0], 3);
  }

  public override void StartTargeting()
  {
    // Unlike the other StartTargeting overrides here, the targets list is not cleared first.
    MoveCameraToPlayer();
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    ShadowEraCard best = null;
    int bestScore = -99;

    // Same castCost plus attack scoring as the healer above: the highest score wins, and the first
    // one found wins a tie.
    for (int i=0; i<GetAbilityTargets().Count; i++)
    {
      ShadowEraCard test = GetAbilityTargets()[i];

      int score = test.castCost + test.attack;
      if ( score > bestScore)
      {
        bestScore = score;
        best = test;
      }

    }
    return best;
  }
}

/// <summary>
/// Ally costing 3 with 2 attack and 2 health and no ability.
/// </summary>
public class PlainCostThreeCard : SpecificCard
{
  public PlainCostThreeCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.maxHealth = 2;
    parent.attack = 2;
  }
}

/// <summary>
/// Ally costing 3 with 2 attack and 4 health whose ability needs no target and gives itself +2
/// attack until the next OnTurnStart.
/// </summary>
public class DelayedPowerCard : SpecificCard
{
  public DelayedPowerCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.maxHealth = 4;
    parent.attack = 2;
  }

  public override int AbilityCost()
  {
    return 2;
  }

  public override bool CanUseAbility()
  {
    return true;
  }

  public override int NumberOfAbilityTargets()
  {
    // Zero targets, so no selection is requested for this ability.
    return 0;
  }

  bool usedAbility;
  public override void OnUseAbility()
  {
    usedAbility = true;
    parent.UpdateAttack();
  }

  public override int GetAttackValueChange(ShadowEraCard card)
  {
    if ( card != parent )
      return 0;

    if ( usedAbility == true )
      return 2;
    return 0;
  }

  public override void OnTurnStart()
  {
    if ( usedAbility == true )
    {
      // The flag is cleared before UpdateAttack so the refresh drops the +2.
      usedAbility = false;
      parent.UpdateAttack();
    }
  }
}

/// <summary>
/// Ally costing 3 with 2 attack, 4 health and claw attacks that takes 1 less from every damage
/// source.
/// </summary>
public class ClawedGuardCard : SpecificCard
{
  public ClawedGuardCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.maxHealth = 4;
    parent.attack = 2;
    parent.attackType = AttackTypeEnum.Claw;
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    if ( check == parent )
      return 1;
    return 0;
  }
}

/// <summary>
/// Ally costing 2 with 1 attack and 4 health and no ability.
/// </summary>
public class BasicCostTwoCard : SpecificCard
{
  public BasicCostTwoCard() {}

  public override void Init()
  {
    parent.castCost = 2;
    parent.maxHealth = 4;
    parent.attack = 1;
  }
}

/// <summary>
/// Ally costing 5 with 3 attack, 5 health and claw attacks whose ability deals 4 damage to one
/// enemy.
/// </summary>
public class PlasmaBoltClawCard : SpecificCard
{
  public PlasmaBoltClawCard() {}

  public override void Init()
  {
    parent.castCost = 5;
    parent.maxHealth = 5;
    parent.attack = 3;
    parent.attackType = AttackTypeEnum.Claw;
  }

  public override int AbilityCost()
  {
    return 3;
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count > 0)
      return true;
    return false;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_AllEnemies();
  }

  public override void OnUseAbility()
  {
    MoveCameraToEnemy();
    DoEffect("sfx/PlasmaBolt", targets[0], 4);
    targets[0].Damage(4, 2.0f, parent);
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    Debug.Log("45: AI_PickBestTarget");
    // The AI's target choice uses the same 4 damage the ability deals.
    return BestTargetForDamage(GetAbilityTargets(), 4);
  }
}

/// <summary>
/// Ally costing 4 with 2 attack, 5 health and claw attacks whose ability trades 3 current health
/// for +3 attack until the next OnTurnStart, when the 3 health is added back.
/// </summary>
public class BloodPactCard : SpecificCard
{
  public BloodPactCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.maxHealth = 5;
    parent.attack = 2;
    parent.attackType = AttackTypeEnum.Claw;
  }

  public override int AbilityCost()
  {
    return 1;
  }

  public override bool CanUseAbility()
  {
    // Needs more than 3 health so the cost cannot bring it to 0: 4 health allows it and leaves 1,
    // while 3 does not.
    if ( parent.curHealth > 3)
      return true;

    return false;
  }

  public override int NumberOfAbilityTargets()
  {
    return 0;
  }

  bool usedAbility;
  public override int GetAttackValueChange(ShadowEraCard card)
  {
    if ( card != parent )
      return 0;

    if (usedAbility == true )
      return 3;
    return 0;
  }
  public override void OnUseAbility()
  {
    // Health drops by exactly 3 before the flag is set and the attack is refreshed.
    parent.SetHealth(parent.curHealth - 3);
    usedAbility = true;
    parent.UpdateAttack();
  }

  public override void OnTurnStart()
  {
    if ( usedAbility == true  )
    {
      // Adds 3 to whatever health remains: 5 goes to 2 on use and back to 5 at the next turn
      // start, but if it was damaged down to 1 in between, it comes back to 4.
      parent.SetHealth(parent.curHealth + 3);
      usedAbility = false;
      parent.UpdateAttack();
    }
  }

}

/// <summary>
/// Ally costing 1 with 1 attack, 2 health and fang attacks.
/// </summary>
public class SimpleFangsCard : SpecificCard
{
  public SimpleFangsCard() {}

  public override void Init()
  {
    parent.castCost = 1;
    parent.maxHealth = 2;
    parent.attack = 1;
    parent.attackType = AttackTypeEnum.Fangs;
  }
}

/// <summary>
/// Ally costing 4 with 4 attack, 2 health and magic attacks that draws one card for the current
/// side on its first summon.
/// </summary>
public class MagicDrawerCard : SpecificCard
{
  public MagicDrawerCard() {}

  public override void Init()
  {
    parent.castCost = 4;
    parent.maxHealth = 2;
    parent.attack = 4;
    parent.attackType = AttackTypeEnum.Magic;
  }

  public override void OnSummoned(ShadowEraCard obj)
  {
    if ( obj != parent )
      return;

    if ( parent.summonedAlready == true )
      return;

    GameModel.Draw(GameModel.CurSide());
    // BlockInput(1) is called after the draw.
    BlockInput(1);
  }
}

/// <summary>
/// Ally costing 3 with 3 attack, 4 health, claw attacks and the Valnotec subtype that heals 1 at
/// each OnTurnStart while damaged and alive.
/// </summary>
public class ValnotecRegeneratorCard : SpecificCard
{
  public ValnotecRegeneratorCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.maxHealth = 4;
    parent.attack = 3;
    parent.attackType = AttackTypeEnum.Claw;
    parent.cardSubType = CardSubType.Valnotec;
  }

  public override void OnTurnStart()
  {
    // Heals only when below max and above 0: 2 of 4 becomes 3, while 4 of 4 or 0 stays as it is.
    if ( parent.curHealth < parent.maxHealth && parent.curHealth > 0 )
      parent.Heal(1);
  }
}

/// <summary>
/// Ally costing 3 with 3 attack, 4 health and claw attacks whose ability stones one enemy ally for
/// 1.
/// </summary>
public class StoningClawCard : SpecificCard
{
  public StoningClawCard() {}

  public override void Init()
  {
    parent.castCost = 3;
    parent.attack = 3;
    parent.maxHealth = 4;
    parent.attackType = AttackTypeEnum.Claw;
  }
  public override int AbilityCost()
  {
    return 1;
  }

  public override bool CanUseAbility()
  {
    if ( GetAbilityTargets().Count > 0 )
      return true;
    return false;
  }

  public override int NumberOfAbilityTargets()
  {
    return 1;
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> retval = new List<ShadowEraCard>();
    for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
    {
      ShadowEraCard check = GameModel.GetEnemyAlly(i);
      // Enemy allies still stoned, with a countdown above 0, are left out, like the distracted
      // check earlier in the file.
      if ( check.CanBeTargetedBy(parent) == true && check.stonedCountdown <= 0 )
        retval.Add(check);
    }

    return retval;
  }

  public override void OnUseAbility()
  {
    targets[0].Stone(1);
  }
}
