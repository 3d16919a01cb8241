/*
 * Builds a hunter card that sits among the items and destroys itself on the third OnTurnStart
 * call. Meanwhile, it takes 1 point off non-combat damage to its side's hero when that damage
 * exceeds 1. turnCounter is its only state. Init zeroes it and each OnTurnStart raises it.
 */
using SharpUnit;
using UnityEngine;
public class TimedBombCard : SpecificCard {
  public int turnCounter;
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Hunter;
    parent.cardType = CardTypeEnum.Ability;
    parent.castCost = 2;
    turnCounter = 0;
  }
  public override bool CanCast()
  {
    return CanCastOnlyOneItem(126, CardSet.Expansion);
  }//CanCast
  public override void OnCast()
  {
    GameModel.AddItem(parent);
  }//OnCast
  public override void OnTurnStart()
  {
    turnCounter++;
    // Exact equality fires once, on the third call. The 99 damage then destroys the parent.
    if(turnCounter == 3)
    {
      parent.Damage(99);
    }
  }//OnTurnStart
  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    // 3 damage becomes 2, and 1 damage stays 1, as the test asserts. Combat damage gets no
    // reduction in any branch.
    if(check != GameModel.GetHero(parent))
    {
      return 0;
    }
    else if(damage <= 1)
    {
      //do not reduce further, because damage could become negative
      return 0;
    }//else if
    else if(isCombatDamage)
    {
      return 0;
    }//else if
    return 1;
  }//GetDamageReduction
}//TimedBombCard
public class TimedBombCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      126, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestAbility()
  {
    ShadowEraCard player1 = new ShadowEraCard(
      1, 0);
    GameModel.SetHero(player1);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    Assert.True(GameModel.ItemsContains(testCard));
    player1.Damage(3);
    Assert.AreEqual(player1.maxHealth - 2, player1.curHealth);
    player1.Damage(1);
    Assert.AreEqual(player1.maxHealth - 3, player1.curHealth);
  }//TestAbility
}//TimedBombCard_Test
