/*
 * Tests card 45 by calling OnCast directly on a side-1 ally. The first test checks the takeover.
 * The second checks that control ends once the side-0 hero has run out of shadow energy.
 */
using UnityEngine;
using SharpUnit;

public class UncommonMageControlAbilityCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonMageControlAbilityCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(45, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestControlEnemy() {
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        // The ally is made ready first, so an exhausted state afterwards shows the move re-added
        // it exhausted.
        enemyCard.SetExhausted(false);
        testCard.SetTarget(enemyCard);
        testCard.OnCast();
        
        Assert.AreEqual(1, enemyCard.attachedCards.Count);
        Assert.AreEqual(0, enemyCard.ownerSide);
        Assert.True(enemyCard.isExhausted);
    }
    
    [Test]
    public void TestLoseShadowEnergy() {
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);
        ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
        GameModel.SetHero(enemyHero);
        enemyHero.shadowEnergy = 2;
        testCard.SetTarget(enemyCard);
        testCard.OnCast();
        
        // OnTurnStart returns the ally only when the hero has no energy left to lose, so the
        // expected state needs both starting points spent by now.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(0, enemyHero.shadowEnergy);
        Assert.AreEqual(0, enemyCard.attachedCards.Count);
        Assert.AreEqual(1, enemyCard.ownerSide);
    }
}
