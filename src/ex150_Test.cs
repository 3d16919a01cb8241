/*
 * Unit tests for expansion card 150, each starting from a fresh GameModel. One checks that after
 * casting the card, a hero can attack three times without becoming exhausted and is exhausted by
 * the fourth attack. The other checks that destroying the cast card leaves exactly one card in
 * hand.
 */
using SharpUnit;

public class ex150_Test : TestCase {

    private ShadowEraCard testCard;

    public ex150_Test() {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(150, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestValidTargets() {
        //player hero
        ShadowEraCard heroA = new ShadowEraCard(1, 0);
        GameModel.SetHero(heroA);
        
        //enemy hero
        ShadowEraCard heroB = new ShadowEraCard(1, 1);
        GameModel.SetHero(heroB);
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        Assert.False(heroA.isExhausted);
        GameModel.Attack(heroA, heroB);
        Assert.False(heroA.isExhausted);
        GameModel.Attack(heroA, heroB);
        Assert.False(heroA.isExhausted);
        GameModel.Attack(heroA, heroB);
        Assert.False(heroA.isExhausted);
        GameModel.Attack(heroA, heroB);
        Assert.True(heroA.isExhausted);
    }
    
    [Test]
    public void TestDestroyed() {
        //player hero
        ShadowEraCard heroA = new ShadowEraCard(1, 0);
        GameModel.SetHero(heroA);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // A single card was placed in the deck above, so a hand count of one after this 99-damage
        // hit expects that deck card to have been drawn.
        testCard.Damage(99);
        
        // Refill hand back to normal
        Assert.AreEqual(1, GameModel.HandCount());
    }
    
    
    	
}
