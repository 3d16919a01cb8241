/*
 * Tests card 38 through its effect on stats and on attack targeting. A lone copy has 0 attack and
 * 4 health. Each copy has 1 more attack and health while a second copy is in play, and the bonus
 * goes when that copy dies. While a copy is in play, side 1's attack targets list the hero and the
 * copies but not the other ally. A copy killed by card 85 as it arrives leaves the first copy's
 * stats unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ProtectorAllyCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public ProtectorAllyCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(38, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {

    }
    
    [Test]
    public void TestIncreaseAttackAndHealth() {
        GameModel.AddAlly(testCard);        
        Assert.AreEqual(0, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
        
        ShadowEraCard ally2 = new ShadowEraCard(38, CardSet.Expansion, 0);
        GameModel.AddAlly(ally2);
        Assert.AreEqual(1, testCard.attack);
        Assert.AreEqual(5, testCard.curHealth);
        Assert.AreEqual(1, ally2.attack);
        Assert.AreEqual(5, ally2.curHealth);
        
        testCard.Damage(5);
        Assert.AreEqual(0, testCard.curHealth);
        // Update(5.0f) runs before the bonus check; the expected stats depend on the dead copy
        // having left play by then.
        testCard.Update(5.0f); 
        Assert.AreEqual(0, ally2.attack);
        Assert.AreEqual(4, ally2.curHealth);       
    }
    
    [Test]
    public void TestProtector() {
        ShadowEraCard enemyCard = new ShadowEraCard(1, 0);
        GameModel.SetHero(enemyCard);
        ShadowEraCard enemyCard2 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(enemyCard2);
        
        // With side 1 current, the returned list holds side 0's hero and allies, with the hero
        // first.
        GameModel.SetCurSide(1);
        List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, true);
        
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets[0] == enemyCard);
        Assert.True(targets[1] == enemyCard2);
        
        GameModel.AddAlly(testCard);
        
        GameModel.SetCurSide(1);
        List<ShadowEraCard> targets2 = GameModel.GetAttackTargets(null, true);        
        Assert.AreEqual(2, targets2.Count);
        Assert.True(targets2[0] == enemyCard);
        // Once a copy is in play, the plain side-0 ally no longer appears among the targets.
        Assert.True(targets2[1] == testCard);
        
        ShadowEraCard ally2 = new ShadowEraCard(38, CardSet.Expansion, 0);
        GameModel.AddAlly(ally2);
        
        GameModel.SetCurSide(1);
        List<ShadowEraCard> targets3 = GameModel.GetAttackTargets(null, true);        
        Assert.AreEqual(3, targets3.Count);
        Assert.True(targets3[0] == enemyCard);
        Assert.True(targets3[1] == testCard);
        Assert.True(targets3[2] == ally2);
        
        GameModel.RemoveAlly(testCard);
        GameModel.RemoveAlly(ally2);
        // With both copies removed and the model updated, the plain ally becomes a target again.
        GameModel.Update(1.0f);
        
        List<ShadowEraCard> targets4 = GameModel.GetAttackTargets(null, true);        
        Assert.AreEqual(2, targets4.Count);
        Assert.True(targets4[0] == enemyCard);
        Assert.True(targets4[1] == enemyCard2);
    }
    
    [Test]
    public void TestWithDeathTrap() {
        GameModel.AddAlly(testCard); 
        
        // Card 85 is an item placed for side 1. After its Update the second copy is expected in
        // the graveyard, and the first copy is back at 0 attack and 4 health.
        ShadowEraCard enemyDT = new ShadowEraCard(85, 1);
        GameModel.AddItem(enemyDT); 
        
        ShadowEraCard ally2 = new ShadowEraCard(38, CardSet.Expansion, 0);
        GameModel.AddAlly(ally2);
        
        ally2.Update(5.0f);
        Assert.True(GameModel.GraveyardContains(ally2));
        Assert.AreEqual(0, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
    }
}
