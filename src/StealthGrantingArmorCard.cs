/*
 * Builds an armor card whose ability, for 1 shadow energy, adds one to a friendly ally's stealth
 * countdown, along with a test. CanUseAbility and GetAbilityTargets share the friendly-ally list,
 * so the ability is offered only while the player has an ally. StartTargeting moves the camera to
 * the player's side.
 */
using SharpUnit;
using System.Collections.Generic;
using UnityEngine;
public class StealthGrantingArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Elemental | UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 4;
    parent.defense = 1;
    parent.durability = 4;
    parent.usesShadowEnergy = true;
  }
  public override bool CanUseAbility()
  {
    return GetAbilityTargets().Count > 0;
  }//CanUseAbility
  public override int AbilityCost()
  {
    return 1;
  }//AbilityCost
  public override int NumberOfAbilityTargets()
  {
    return 1;
  }//NumberOfAbilityTargets
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_FriendlyAllies();
  }//GetAbilityTargets
  public override void StartTargeting()
  {
    MoveCameraToPlayer();
  }//StartTargeting
  public override void OnUseAbility()
  {
    // Incrementing instead of assigning makes repeated uses stack. Two uses on an ally at 0 give
    // 2.
    targets[0].stealthCountdown++;
  }//OnUseAbility
}//StealthGrantingArmorCard
public class StealthGrantingArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      135, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestUseAbility()
  {
    GameModel.SetHero(new ShadowEraCard(9, 0));
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    ShadowEraCard ally = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally);
    Assert.True(ally.stealthCountdown == 0);
    GameModel.Cast(testCard);
    testCard.SetTarget(ally);
    testCard.OnUseAbility();
    Assert.AreEqual(1, ally.stealthCountdown);
  }//TestUseAbility
}//StealthGrantingArmorCard_Test
