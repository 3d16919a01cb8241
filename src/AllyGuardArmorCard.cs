/*
 * Builds an armor card that takes one point off non-combat damage dealt to its owner's allies,
 * along with its tests. Init writes fixed stats onto the shared parent card. GetDamageReduction is
 * then asked once per damage event and returns 0 unless all three checks pass. Each test's SetUp
 * replaces the static GameModel.model, so every test starts from a fresh game.
 */
using SharpUnit;
using UnityEngine;
public class AllyGuardArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Elemental | UsableBy.Warrior;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 3;
    parent.defense = 1;
    parent.durability = 2;
  }
  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    // Each guard exits with 0. Only an Ally on the parent's side taking non-combat damage earns 1
    // point. For the same ally hit in combat, the result is 0.
    if(check.ownerSide != parent.ownerSide)
    {
      return 0;
    }//if
    if(check.cardType != CardTypeEnum.Ally)
    {
      return 0;
    }//if
    if(isCombatDamage)
    {
      return 0;
    }//if
    return 1;
  }//GetDamageReduction
}//AllyGuardArmorCard
public class AllyGuardArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      132, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  /// <summary>
  /// Casting the armor is expected to restore the ally's ability to attack, even though the card
  /// cast before it had blocked the attack.
  /// </summary>
  [Test]
  public void TestCanAttackWithRainDelay()
  {
    ShadowEraCard hero = new ShadowEraCard(9, 0);
    GameModel.SetHero(hero);
    ShadowEraCard minion = new ShadowEraCard(21, 0);
    GameModel.AddAlly(minion);
    minion.SetExhausted(false);
    ShadowEraCard rainDelay = new ShadowEraCard(151, 0);
    GameModel.AddHand(rainDelay);
    GameModel.Cast(rainDelay);
    Assert.False(minion.CanAttack());
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True(minion.CanAttack());
  }//TestCanAttackWithRainDelay
  [Test]
  public void TestTakeDamageFromAbility()
  {
    ShadowEraCard hero = new ShadowEraCard(9, 0);
    GameModel.SetHero(hero);
    ShadowEraCard minion = new ShadowEraCard(21, 0);
    GameModel.AddAlly(minion);
    int health = minion.curHealth;
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    GameModel.SetCurSide(1);
    ShadowEraCard fireball = new ShadowEraCard(79, 1);
    GameModel.AddHand(fireball);
    fireball.SetTarget(minion);
    fireball.OnCast();
    // The Update call lets the ability resolve. The ally's health is expected to end exactly 1
    // below its starting value.
    GameModel.Update(10);//resolve ability
    Assert.AreEqual(health - 1, minion.curHealth);
  }//TestTakeDamageFromAbility
}//AllyGuardArmorCard_Test
