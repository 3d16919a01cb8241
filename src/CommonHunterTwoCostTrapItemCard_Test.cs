/*
 * Tests card 52, the trap that destroys an opponent's ally costing 2 or less. The first block
 * expects the summoned ally to die at once. The second block re-adds the trap and expects the new
 * ally to be left alone, leaving the hand count unchanged across the turn end.
 */
using UnityEngine;
using SharpUnit;

public class CommonHunterTwoCostTrapItemCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public CommonHunterTwoCostTrapItemCard_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(52, CardSet.Expansion, 0);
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
        ShadowEraCard ally3 = new ShadowEraCard(30, 1);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        GameModel.AddItem(testCard);
        Assert.AreEqual(1, GameModel.ItemsCount());
        
        GameModel.SetCurSide(1);
        //test 1
        GameModel.AddAlly(ally3);
        // The baseline is taken after the trap has fired, so the next assertion measures only the
        // change from the turn end.
        int handCount = GameModel.HandCount();
        // No Update runs before this check, so the trap's 99 damage must lower curHealth during
        // AddAlly itself.
        Assert.AreEqual(0, ally3.curHealth);
        GameModel.EndTurn();
        Assert.AreEqual(GameModel.HandCount(), handCount + 1);
        handCount = GameModel.HandCount();
        
        //test 2
        GameModel.AddItem(testCard);
        GameModel.EndTurn();
        GameModel.AddAlly(ally);
        // This ally survives only if its cost is above 2, the trap's limit.
        Assert.AreEqual(false, ally.curHealth == 0);
        GameModel.EndTurn();
        Assert.AreEqual(handCount, GameModel.HandCount());
    }
}
