/*
 * Builds a warrior armor card whose ability, for 2 shadow energy, cuts 3 from one enemy ally's
 * base attack, along with a test. CanUseAbility, GetAbilityTargets and OnUseAbility all rely on
 * the same enemy-ally list. As a result, the ability is offered only while at least one enemy ally
 * exists.
 */
using SharpUnit;
using System.Collections.Generic;
using UnityEngine;
public class AttackDebuffArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Warrior;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 5;
    parent.defense = 2;
    parent.durability = 4;
    parent.usesShadowEnergy = true;
  }
  public override int AbilityCost()
  {
    return 2;
  }//AbilityCost
  public override void StartTargeting()
  {
    MoveCameraToEnemy();
  }//StartTargeting
  public override int NumberOfAbilityTargets()
  {
    return 1;
  }//NumberOfAbilityTargets
  public override bool CanUseAbility()
  {
    return GetAbilityTargets().Count > 0;
  }//CanUseAbility
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_EnemyAllies();
  }//GetAbilityTargets
  public override void OnUseAbility()
  {
    targets[0].baseAttack -= 3;
    // Base attack is floored at 0, so an ally with base attack 2 ends at 0, not -1. UpdateAttack
    // then refreshes the derived attack value from the new base.
    if(targets[0].baseAttack < 0)
    {
      targets[0].baseAttack = 0;
    }//if
    targets[0].UpdateAttack();
  }//OnUseAbility
}//AttackDebuffArmorCard
public class AttackDebuffArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      133, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestUseAbility()
  {
    ShadowEraCard hero = new ShadowEraCard(1, 0);
    GameModel.SetHero(hero);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    ShadowEraCard p1card = new ShadowEraCard(40, 1);
    GameModel.AddAlly(p1card);
    int attack = p1card.attack;
    int health = p1card.curHealth;
    ShadowEraCard original = new ShadowEraCard(21, 0);
    GameModel.AddAlly(original);
    testCard.SetTarget(p1card);
    testCard.OnUseAbility();
    // The drop is exactly 3 only when the target starts with attack of at least 3, because of the
    // floor above.
    Assert.AreEqual(attack - 3, p1card.attack);
  }//TestUseAbility
}//AttackDebuffArmorCard_Test
