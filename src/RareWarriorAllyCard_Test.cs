/*
 * Tests card 40's lone-ally bonus. Alone on side 0 it reads 5 attack and 6 health: the base 3 and
 * 4, each plus 2. A second copy removes the bonus from the first, while the new copy, not alone,
 * reads 3 and 4. After card 71 from side 1 kills that second copy, the first stays at 3 and 4,
 * because the check runs only on summons.
 */
using UnityEngine;
using SharpUnit;

public class RareWarriorAllyCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public RareWarriorAllyCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(40, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {

    }

    [Test]
    public void TestUse() {
        ShadowEraCard enemyCard = new ShadowEraCard(47, 1);
        ShadowEraCard enemyCard2 = new ShadowEraCard(44, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard2);
        
        GameModel.AddAlly(testCard);
        // The two side-1 allies do not cancel the bonus, because OnSummoned counts allies on the
        // owner's side only.
        GameModel.SetCurSide(0);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.AreEqual(5, testCard.attack);
        Assert.AreEqual(6, testCard.curHealth);
        
        ShadowEraCard ally2 = new ShadowEraCard(40, 0);
        GameModel.AddAlly(ally2);
        Assert.AreEqual(2, GameModel.AlliesCount());
        // Summoning the second copy calls OnSummoned on the first, which takes back 2 attack and 2
        // max health and deals 2 damage.
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
        Assert.AreEqual(3, ally2.attack);
        Assert.AreEqual(4, ally2.curHealth);
        
        GameModel.EndTurn();
        ShadowEraCard enemyCard3 = new ShadowEraCard(71, 1);
        enemyCard3.SetTarget(ally2);
        enemyCard3.OnCast();
        
        ally2.Update(5.0f); 
        GameModel.EndTurn();
        
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(ally2));
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        // After the cast, card 71 is the only card in side 1's graveyard.
        Assert.AreEqual(enemyCard3.cardNumber, GameModel.GetEnemyGraveyard(0).cardNumber);
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);      
    }
}
