/*
 * Walks one ally with the card under test attached through its bonus changes: +2 as the only
 * friendly ally, +1 after a second ally is cast, +2 again once that ally is destroyed, and base
 * attack with no defender status after the second EndTurn.
 */
using UnityEngine;

using SharpUnit;

public class ex031_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex031_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(31, CardSet.Expansion, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbilityWhenHas1Ally()
	{
        GameModel.SetCurSide(0);
        GameModel.AddHand( testCard );
        ShadowEraCard ally = new ShadowEraCard(26,0);
        GameModel.AddAlly(ally);
        
        int origAttack = ally.attack;
        Assert.AreEqual( origAttack, ally.attack );
        Assert.AreEqual(false,ally.IsDefender(null));
        
        // Cast is followed by SetTarget and a direct OnCast call, so the attach step runs against
        // the chosen ally.
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        Assert.AreEqual( origAttack + 2, ally.attack );
        Assert.AreEqual( true, ally.IsDefender(null));
        
        ShadowEraCard newAlly = new ShadowEraCard(21,0);
        GameModel.AddHand( newAlly );
        GameModel.Cast( newAlly );
        Assert.AreEqual( 2, GameModel.AlliesCount() );
        
        Assert.AreEqual( origAttack + 1, ally.attack  );
        Assert.AreEqual( true, ally.IsDefender(null));
        
        // After the first EndTurn side 1 is current, and the +1 bonus and defender status must
        // still hold.
        GameModel.EndTurn();
        Assert.AreEqual( 1, GameModel.CurSide() );
        Assert.AreEqual( origAttack + 1, ally.attack  );
        Assert.AreEqual( true, ally.IsDefender(null));
        
        // Four damage and Update(5) are expected to remove newAlly, leaving one ally and restoring
        // the +2 bonus.
        newAlly.Damage(4);
        newAlly.Update(5);
        Assert.AreEqual( origAttack + 2, ally.attack  );
        Assert.AreEqual( true, ally.IsDefender(null));
        
        GameModel.EndTurn();
        Assert.AreEqual( origAttack, ally.attack  );
        Assert.AreEqual( false, ally.IsDefender(null));
	}
}
