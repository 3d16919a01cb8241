/*
 * Unit tests for expansion card 151, the number HumanEnergyAlly's CanCast checks, run on a fresh
 * GameModel.
 */
using SharpUnit;

public class ex151_Test : TestCase {

    private ShadowEraCard testCard;

    public ex151_Test() {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(151, CardSet.Expansion, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestUse() {
        ShadowEraCard heroA = new ShadowEraCard(1, 0);
        ShadowEraCard heroB = new ShadowEraCard(9, 1);
        GameModel.SetHero(heroA);
        GameModel.SetHero(heroB);
        
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, heroA.shadowEnergy);
        GameModel.EndTurn();
        // B goes first, so it gets cool energy
        Assert.AreEqual(1, heroB.shadowEnergy);
        GameModel.EndTurn();
        Assert.AreEqual(1, heroA.shadowEnergy);
        
        // Traced values: A has 0, B gets 1 and A gets 1 before the ally joins side 0. Afterwards B
        // reaches 2 while A stays at 1 because its turn-start gain is withheld, and casting then
        // lifts A to 2.
        GameModel.AddAlly(testCard);
        GameModel.EndTurn();
        // A (ator's master) does not get shadow energy
        Assert.AreEqual(2, heroB.shadowEnergy);
        GameModel.EndTurn();
        Assert.AreEqual(1, heroA.shadowEnergy);
        // He gains 1 extra when ator casted
        GameModel.Cast(testCard);
        Assert.AreEqual(2, heroA.shadowEnergy);
    }
    
    
    	
}
