/*
 * Builds a mage armor card whose protection depends on its side's hero holding at least 2 shadow
 * energy, along with tests. At that level, the armor's own durability loss is offset and Ice
 * damage to that hero drops by 1. Whatever the energy, an enemy attacking that hero is set on
 * fire. Every hook compares against GetHero(parent), tying each effect to the hero of the armor's
 * side.
 */
using SharpUnit;
using UnityEngine;
public class IceWardArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Rare;
    parent.usableBy = UsableBy.Mage;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 3;
    parent.defense = 0;
    parent.durability = 1;
  }
  public override int GetExtraDurabilityLoss(ShadowEraCard card)
  {
    if(card != parent)
    {
      return 0;
    }//if
    // Below 2 energy no offset applies.
    if(GameModel.GetHero(card).shadowEnergy < 2)
    {
      return 0;
    }//if
    // The negative value offsets the usual durability loss. With durability 1 and 2 energy, the
    // test finds the armor still among the items after being attacked.
    return -1;
  }//GetExtraDurabilityLoss
  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    if(check != GameModel.GetHero(parent))
    {
      return 0;
    }//if
    if(GameModel.GetHero(parent).shadowEnergy < 2)
    {
      return 0;
    }//if
    // The reduction needs all three conditions: the damaged card is the armor's hero, that hero
    // has at least 2 energy, and the damage is Ice. The test expects the Ice attack to deal attack
    // - 1.
    if(damageType != AttackTypeEnum.Ice)
    {
      return 0;
    }//if
    return 1;
  }//GetDamageReduction
  public override void OnEnterCombat(
    ShadowEraCard attacker, ShadowEraCard target)
  {
    // Fire needs an enemy attacker targeting the armor's hero. No energy check is made, and the
    // hero is passed to SetOnFire.
    if(target == GameModel.GetHero(parent) &&
      attacker.ownerSide != parent.ownerSide)
    {
      attacker.SetOnFire(GameModel.GetHero(parent));
    }//if
  }//OnEnterCombat
}//IceWardArmorCard
public class IceWardArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      131, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestNoDurabilityLoss()
  {
    ShadowEraCard hero = new ShadowEraCard(5, 0);
    GameModel.SetHero(hero);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True(GameModel.GetArmor(hero) == testCard);
    hero.shadowEnergy = 2;
    ShadowEraCard attacker = new ShadowEraCard(21,1);
    GameModel.AddAlly(attacker);
    GameModel.SetCurSide(1);
    GameModel.Attack(attacker, hero);
    Assert.True(GameModel.ItemsContains(testCard));
  }//TestNoDurabilityLoss
  [Test]
  public void TestDamageReduceAndAblaze()
  {
    ShadowEraCard hero = new ShadowEraCard(5, 0);
    GameModel.SetHero(hero);
    int heroHealth = hero.curHealth;
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True(GameModel.GetArmor(hero) == testCard);
    hero.shadowEnergy = 2;
    ShadowEraCard attacker = new ShadowEraCard(21,1);
    GameModel.AddAlly(attacker);
    attacker.attackType = AttackTypeEnum.Ice;
    GameModel.Attack(attacker, hero);
    GameModel.Update(10);//resolve attack
    Assert.AreEqual(
      heroHealth - attacker.attack + 1, hero.curHealth);
    Assert.True(attacker.isOnFire);
  }//TestDamageReduceAndAblaze
}//IceWardArmorCard_Test
