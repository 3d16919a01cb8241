/*
 * Tests expansion card 69 placed as a side 0 ally next to another side 0 ally and one enemy ally.
 * The card must never be able to attack. Ending side 0's turn must leave its health alone and side
 * 0's deck one card larger, and an enemy attack must cost it exactly 1 health.
 */
using UnityEngine;
using SharpUnit;

public class ex069_Test : TestCase {

    ShadowEraCard testCard;
    public ex069_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(69, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }

    [Test]
    public void TestUse() {
        ShadowEraCard card1 = new ShadowEraCard(22, 0);
        ShadowEraCard card2 = new ShadowEraCard(23, 0);
        ShadowEraCard card3 = new ShadowEraCard(26, 0);
        GameModel.AddDeck(card1);
        GameModel.AddDeck(card2);
        GameModel.AddDeck(card3);

        ShadowEraCard enemyCard = new ShadowEraCard(44, 1);
        GameModel.AddAlly(enemyCard);

        ShadowEraCard allyCard = new ShadowEraCard(26, 0);
        GameModel.AddAlly(allyCard);
        GameModel.AddAlly(testCard);
        // Both allies are unexhausted, so testCard's false CanAttack cannot come from exhaustion,
        // as allyCard's true result shows.
        allyCard.isExhausted = false;
        testCard.isExhausted = false;
        GameModel.SetCurSide(0);

        Assert.False(testCard.CanAttack());
        Assert.True(allyCard.CanAttack());

        int curHealth = testCard.curHealth;
        int deckCount = GameModel.DeckCount();
        // The deck starts with 3 cards, so after this EndTurn side 0 must hold 4 while testCard's
        // health is unchanged.
        GameModel.EndTurn();

        Assert.AreEqual(curHealth, testCard.curHealth);
        Assert.AreEqual(deckCount + 1, GameModel.DeckCount(0));
        
        GameModel.EndTurn();

        Assert.False(testCard.CanAttack());
        Assert.True(allyCard.CanAttack());

        GameModel.Attack(enemyCard, testCard);
        testCard.Update(5);

        // Whatever the attacker deals, the hit must lower health by exactly 1 from the starting
        // value.
        Assert.AreEqual(curHealth - 1, testCard.curHealth);

        GameModel.EndTurn();
        // After side 0's next turn ends, side 0's deck is again expected to be one above the
        // starting count.
        Assert.AreEqual(deckCount + 1, GameModel.DeckCount(0));
    }

}
