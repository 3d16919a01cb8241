/*
 * Tests card 39's extra 2 damage after combat, both as defender and as attacker, and checks that
 * each copy enters exhausted.
 */
using UnityEngine;
using SharpUnit;

public class UncommonWarriorAllyCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonWarriorAllyCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(39, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {

    }
    
    [Test]
    public void TestUseInCombat() {
        GameModel.AddAlly(testCard);
        
        ShadowEraCard enemyCard = new ShadowEraCard(45, 1);
        ShadowEraCard enemyCard2 = new ShadowEraCard(44, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(enemyCard2);
        
        Assert.AreEqual(5, enemyCard.curHealth);
        Assert.AreEqual(5, testCard.curHealth);
        
        GameModel.SetCurSide(1);        
        // Both cards start at 5 health. enemyCard drops to 3 from the copy's 2 attack, then to 1
        // from the 2 dealt in OnExitCombat, which fires because both survive. The copy drops to 2,
        // so card 45 dealt it 3.
        GameModel.Attack(enemyCard, testCard);
        enemyCard.Update(5.0f);
        testCard.Update(5.0f); 
        
        Assert.AreEqual(1, enemyCard.curHealth);
        Assert.AreEqual(2, testCard.curHealth);
        
        GameModel.EndTurn();
        ShadowEraCard ally2 = new ShadowEraCard(39, CardSet.Expansion, 0);
        GameModel.AddAlly(ally2);
        // Now the copy attacks card 44. The test expects card 44 in the graveyard and the copy at
        // 4 health, so the copy took 1 damage in the exchange.
        GameModel.Attack(ally2, enemyCard2);
        ally2.Update(5.0f);
        enemyCard2.Update(5.0f);
        
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        Assert.True(GameModel.GraveyardContains(enemyCard2));
        Assert.AreEqual(4, ally2.curHealth); 
    }
    
    [Test]
    public void TestHaste() {
        ShadowEraCard enemyCard = new ShadowEraCard(42, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);       
        // The first copy is checked as exhausted right after AddAlly, and the second copy is
        // checked the same way after the turn changes.
        Assert.True(testCard.isExhausted);
        GameModel.EndTurn();
        ShadowEraCard enemyCard2 = new ShadowEraCard(44, 1);
        ShadowEraCard enemyCard3 = new ShadowEraCard(47, 1);
        GameModel.AddAlly(enemyCard2);
        GameModel.AddAlly(enemyCard3);
        GameModel.EndTurn();
        ShadowEraCard ally2 = new ShadowEraCard(39, CardSet.Expansion, 0);
        GameModel.AddAlly(ally2);
        Assert.True(ally2.isExhausted);      
    }
}
