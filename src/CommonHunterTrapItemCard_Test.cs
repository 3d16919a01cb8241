/*
 * Tests card 51, the trap that returns an opponent's ally costing 3 or more to the hand. Each
 * block summons an enemy ally while side 1 is current, ends turns, and compares the hand count
 * with the baseline saved before the first summon. The trap destroys itself when it springs, so
 * later blocks put it back with AddItem first.
 */
using UnityEngine;
using SharpUnit;

public class CommonHunterTrapItemCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonHunterTrapItemCard_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(51, CardSet.Expansion, 0);
    }

    public override void TearDown() {

    }

    [Test]
    public void TestAbility() {
        ShadowEraCard heroMy = new ShadowEraCard(3, 0);
        GameModel.SetHero(heroMy);
        ShadowEraCard heroEnemy = new ShadowEraCard(3, 1);
        GameModel.SetHero(heroEnemy);
        ShadowEraCard ally = new ShadowEraCard(28, 1);
        ShadowEraCard ally2 = new ShadowEraCard(29, 1);
        ShadowEraCard ally3 = new ShadowEraCard(30, 1);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddItem(testCard);
        Assert.AreEqual(1, GameModel.ItemsCount());
        
        int handCount = GameModel.HandCount();
        
        // The trap ignores summons while its owner's side is current, so side 1 must be current
        // before the ally arrives.
        GameModel.SetCurSide(1);
        //test 1
        GameModel.AddAlly(ally);
        GameModel.EndTurn();
        // The check is made after EndTurn and expects one card above the saved baseline once the
        // ally has been sent back.
        Assert.AreEqual(handCount, GameModel.HandCount() - 1);
        GameModel.EndTurn();
        Assert.AreEqual(true, GameModel.HandContains(ally));
        
        //test 2
        GameModel.EndTurn();
        GameModel.AddItem(testCard);
        GameModel.EndTurn();
        GameModel.AddAlly(ally2);
        GameModel.EndTurn();
        Assert.AreEqual(handCount, GameModel.HandCount() - 1);
        GameModel.EndTurn();
        Assert.AreEqual(true, GameModel.HandContains(ally2));
        
        //test 3 should not add the card to owner's hand
        GameModel.EndTurn();
        GameModel.AddItem(testCard);
        GameModel.EndTurn();
        GameModel.AddAlly(ally3);
        GameModel.EndTurn();
        // The trap returns only allies costing 3 or more, so this ally is expected to stay out of
        // the hand and leave the count at the baseline.
        Assert.AreEqual(handCount, GameModel.HandCount());
        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.HandContains(ally3));
    }
}
