/*
 * SharpUnit tests for expansion card 67, each run on a fresh GameModel. The first test measures
 * how much the same self-targeted hero ability heals across turns: before the card is cast, while
 * the card is attached, and after it is detached. The second test checks that casting the card
 * lowers the cost of cards in hand. It then follows the discounted cards through later turns and
 * checks that removing the card restores a saved cost.
 */
using UnityEngine;
using SharpUnit;

public class ex067_Test : TestCase {

    ShadowEraCard testCard;

    public ex067_Test () {
    }

    public override void SetUp () {
        // GameModel is reached through static members, so a new model per test keeps decks, hands
        // and graveyards from carrying over between tests.
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(67, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestCanNotHealMoreThan2Damage1Turn() {
        ShadowEraCard card1 = new ShadowEraCard(22, 0);
        ShadowEraCard card2 = new ShadowEraCard(22, 0);
        ShadowEraCard card3 = new ShadowEraCard(22, 0);
        GameModel.AddDeck(card1);
        GameModel.AddDeck(card2);
        GameModel.AddDeck(card3);
        ShadowEraCard target = new ShadowEraCard(8, 0);
        GameModel.SetHero(target);

        // Starting from 10, the ability alone takes health to 13, a gain of 3.
        target.curHealth = 10;
        GameModel.SetCurSide(0);
        target.SetTarget(target);
        target.OnUseAbility();
        target.Update(5);
        Assert.AreEqual(13, target.curHealth);
        // Two EndTurn calls pass play to the other side and back, so side 0 acts again.
        GameModel.EndTurn();
        GameModel.EndTurn();

        testCard.SetTarget(target);
        testCard.OnCast();

        target.SetTarget(target);
        target.OnUseAbility();
        target.Update(10);
        // With the card cast on the hero, the same ability only moves 13 to 15, a gain of 2.
        Assert.AreEqual(15, target.curHealth);
        GameModel.EndTurn();
        GameModel.EndTurn();

        // Once the card is detached the gain is 3 again, from 15 to 18.
        target.RemoveAttachedCard(testCard);
        target.SetTarget(target);
        target.OnUseAbility();
        target.Update(5);
        Assert.AreEqual(18, target.curHealth);        
    }


    [Test]
    public void TestSummonAndDestroyAttachment() {
        ShadowEraCard card1 = new ShadowEraCard(22, 0);
        ShadowEraCard card2 = new ShadowEraCard(22, 0);
        ShadowEraCard card3 = new ShadowEraCard(22, 0);
        GameModel.AddDeck(card1);
        GameModel.AddDeck(card2);
        GameModel.AddDeck(card3);
        ShadowEraCard hero1 = new ShadowEraCard(8, 0);
        ShadowEraCard hero2 = new ShadowEraCard(7, 0);
        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);

        hero1.curHealth = 10;
        ShadowEraCard priestCard = new ShadowEraCard(22, 0);
        ShadowEraCard priestAllyCard = new ShadowEraCard(47, 0);
        GameModel.AddAlly(priestCard);
        GameModel.AddAlly(priestAllyCard);

        ShadowEraCard attachment = new ShadowEraCard(67, 0);
        ShadowEraCard trap = new ShadowEraCard(154, 0);
        ShadowEraCard rogueItem = new ShadowEraCard(66, 1);
        GameModel.AddHand(trap);
        GameModel.AddHand(attachment);
        GameModel.AddHand(rogueItem);

        int attachmentPrevCost = attachment.castCost;
        int itemPrevCost = rogueItem.castCost;
        int trapPrevCost = trap.castCost;

        GameModel.SetCurSide(0);
        testCard.SetTarget(hero1);
        testCard.OnCast();
        // Each of the three cards already in hand costs exactly 1 less than its value saved before
        // the cast.
        Assert.AreEqual(attachmentPrevCost - 1, attachment.castCost);
        Assert.AreEqual(itemPrevCost - 1, rogueItem.castCost);
        Assert.AreEqual(trapPrevCost - 1, trap.castCost);

        trap.SetTarget(priestCard);
        trap.OnCast();
        attachment.SetTarget(priestAllyCard);
        attachment.OnCast();

        GameModel.EndTurn();

        hero2.SetTarget(priestAllyCard);
        hero2.OnUseAbility();

        rogueItem.Update(5);
        hero1.Update(5);

        // After the turn passes and hero2's ability hits priestAllyCard, the graveyard holds
        // exactly one card, rogueItem.
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(rogueItem));

        // Over this sequence hero1 must go from 10 to 12.
        Assert.AreEqual(12, hero1.curHealth);

        GameModel.EndTurn();

        trap.Update(5);
        hero1.Update(5);
        // After the next EndTurn the count is still 1 but the card found there is trap, and hero1
        // is still 12.
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(trap));
        Assert.AreEqual(12, hero1.curHealth);

        GameModel.EndTurn();

        hero1.RemoveAttachedCard(testCard);
        // Detaching the card from hero1 returns rogueItem to the cost saved before the cast.
        Assert.AreEqual(itemPrevCost, rogueItem.castCost);
    }

}
