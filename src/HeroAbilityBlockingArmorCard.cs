/*
 * Builds an armor card that stops heroes from using abilities, along with a test.
 * CheckCanUseAbilities answers per card: any Hero gets false and every other card type gets true,
 * with no side check.
 */
using SharpUnit;
using UnityEngine;
public class HeroAbilityBlockingArmorCard : SpecificCard {
  public override void Init()
  {
    parent.rarity = RarityEnum.Epic;
    parent.usableBy = UsableBy.Elemental | UsableBy.Warrior;
    parent.cardType = CardTypeEnum.Armor;
    parent.castCost = 4;
    parent.defense = 1;
    parent.durability = 4;
  }
  public override bool CheckCanUseAbilities(ShadowEraCard check)
  {
    if(check.cardType == CardTypeEnum.Hero)
    {
      return false;
    }
    return true;
  }//CheckCanUseAbilities
}//HeroAbilityBlockingArmorCard
public class HeroAbilityBlockingArmorCard_Test : TestCase
{
  private ShadowEraCard testCard;
  public override void SetUp()
	{
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(
      137, CardSet.Expansion, 0);
  }//SetUp
  public override void TearDown() { }
  [Test]
  public void TestPreventHeroAbilities()
  {
    ShadowEraCard p0hero = new ShadowEraCard(1, 0);
    GameModel.SetHero(p0hero);
    GameModel.AddAlly(new ShadowEraCard(21, 0));
    ShadowEraCard p1hero = new ShadowEraCard(5, 1);
    GameModel.SetHero(p1hero);
    p1hero.shadowEnergy = 10;
    GameModel.SetCurSide(1);
    // The enemy hero can use its ability before the armor is cast. After side 0 casts the armor,
    // it can no longer do so, so the block reaches the opposing hero.
    Assert.True(p1hero.CanUseAbility());
    GameModel.SetCurSide(0);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    GameModel.SetCurSide(1);
    Assert.False(p1hero.CanUseAbility());
  }//TestPreventHeroAbilities
}//HeroAbilityBlockingArmorCard_Test
