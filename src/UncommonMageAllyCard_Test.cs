/*
 * Tests card 46's summon effect with both heroes set and the current side left at its starting
 * value.
 */
using UnityEngine;
using SharpUnit;

public class UncommonMageAllyCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonMageAllyCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(46, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestOnSummoned() {
        ShadowEraCard summonerHero = new ShadowEraCard(1, 0);
        GameModel.SetHero(summonerHero);
        int summonerEnergy = summonerHero.shadowEnergy;
        
        ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);
        int enemyEnergy = enemyHero.shadowEnergy;
        int enemyHealth = enemyHero.curHealth;
        
        // AddAlly triggers OnSummoned, which switches to the owner's side, gives each hero 1
        // shadow energy and deals 1 damage to the enemy hero, so all three changes are checked
        // right after.
        GameModel.AddAlly(testCard);
        Assert.AreEqual(summonerEnergy + 1, summonerHero.shadowEnergy);
        Assert.AreEqual(enemyEnergy + 1, enemyHero.shadowEnergy);
        Assert.AreEqual(enemyHealth - 1, enemyHero.curHealth);
    }
}
