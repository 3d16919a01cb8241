/*
 * Tests card 48, each test on a fresh model. Its -1 reduction adds 1 to electric damage dealt to
 * side-1 cards, checked once from combat and once from card 74's cast. Destroying the item with
 * card 95 must cost side 1's hero 2 health.
 */
using UnityEngine;
using SharpUnit;

public class UncommonMageElectricItemCard_Test : TestCase
{
    private ShadowEraCard testCard;
    
    public UncommonMageElectricItemCard_Test() {
    }
    
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(48, CardSet.Expansion, 0);
    }
    
    public override void TearDown() {
    }
    
    [Test]
    public void TestElectricDamageByAttack() {
        GameModel.AddItem(testCard);
        
        ShadowEraCard myCard = new ShadowEraCard(21, 0);
        GameModel.AddAlly(myCard);
        // attackType is set after AddAlly, so the attack carries electric damage and the item adds
        // 1 to it.
        myCard.attackType = AttackTypeEnum.Electric;
        
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);        
        int initialHealth = enemyCard.curHealth;
        
        GameModel.Attack(myCard, enemyCard);
        Assert.AreEqual(initialHealth - myCard.attack - 1, enemyCard.curHealth);
    }
    
    [Test]
    public void TestElectricDamageByAbility() {
        GameModel.AddItem(testCard);
        
        ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard);        
        int initialHealth = enemyCard.curHealth;
        
        ShadowEraCard myCard = new ShadowEraCard(74, 0);
        myCard.SetTarget(enemyCard);
        myCard.OnCast();
        
        // Update(5.0f) runs before the check, which expects card 74's 3 damage plus the item's
        // extra 1.
        GameModel.Update(5.0f);
        Assert.AreEqual(initialHealth - 3 - 1, enemyCard.curHealth);
    }
    
    [Test]
    public void TestItemOnDestroyed() {
        GameModel.AddItem(testCard);
       
        // The hero is made for side 1, opposite the item's owner, because OnDestroyed damages the
        // owner's enemy hero.
        ShadowEraCard myHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(myHero);
        int heroHealth = myHero.curHealth;
        
        ShadowEraCard myCard = new ShadowEraCard(95, 1);
        GameModel.AddHand(myCard);
    
        myCard.SetTarget(testCard);
        myCard.OnCast();
        // No Update runs before these checks, so the destruction and the hero damage both have to
        // happen inside card 95's OnCast.
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(heroHealth - 2, myHero.curHealth);        
    }
}
