/*
 * Tests the ally that shields graveyards. The opposing side's hero abilities and spells are
 * checked against a side-1 graveyard card with the shield (side 0) absent and then present. Each
 * test starts from a fresh GameModel.model.
 */
using System.Collections.Generic;
using SharpUnit;

public class GraveyardShieldAlly_Test : TestCase {

    private ShadowEraCard testCard;

    public GraveyardShieldAlly_Test () {

	}

	public override void SetUp() {
	  GameModel.model = new GameModel();
	  testCard = new ShadowEraCard (7, CardSet.Expansion, 0);
	}

	public override void TearDown() {

	}

  [Test]
	public void TestAbility() {
    // EndTurn runs before the side-1 hero is set up and its targets are read.
    GameModel.EndTurn();
    ShadowEraCard manaDrake = new ShadowEraCard(16,1);
    GameModel.SetHero(manaDrake);
    // Ten shadow energy keeps cost from being the reason targets disappear.
    manaDrake.shadowEnergy = 10;
    ShadowEraCard julie = new ShadowEraCard(21, 1);
    GameModel.AddGraveyard(julie);
    List<ShadowEraCard> targets = manaDrake.GetAbilityTargets();
    // With no shield in play, the side-1 graveyard card is the only ability target.
    Assert.AreEqual(1, targets.Count);
    GameModel.AddAlly(testCard);
    targets = manaDrake.GetAbilityTargets();
    // Once the side-0 shield is in play, that same graveyard card is filtered out, leaving 0
    // targets.
    Assert.AreEqual(0, targets.Count);
  }

  [Test]
  public void TestWithVictor() {
    ShadowEraCard hero = new ShadowEraCard(3,1);
    GameModel.SetHero(hero);
    hero.shadowEnergy = 10;
    ShadowEraCard target = new ShadowEraCard(82, 1);
    GameModel.AddGraveyard(target);
    GameModel.AddAlly(testCard);
    GameModel.SetCurSide(1);
    GameModel.Cast(hero);
    hero.SetTarget(testCard);
    // The asserts expect the ability to resolve on the shield ally, leaving it at 1 health, while
    // the side-1 graveyard card stays in the graveyard.
    hero.OnUseAbility();
    Assert.AreEqual(1, testCard.curHealth);
    Assert.True(GameModel.GraveyardContains(target));
  }

  [Test]
  public void TestWithEternalRenewal() {
    ShadowEraCard renewal = new ShadowEraCard(130,1);
    GameModel.AddHand(renewal);
    GameModel.AddGraveyard(new ShadowEraCard(21, 1));
    GameModel.AddAlly(testCard);
    GameModel.SetCurSide(1);
    GameModel.Cast(renewal);
    // Casting the side-1 card leaves the graveyard card where it is and the deck stays empty.
    Assert.AreEqual(1, GameModel.GraveyardCount());
    Assert.AreEqual(0, GameModel.DeckCount());
  }

}
