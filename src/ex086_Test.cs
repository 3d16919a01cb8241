/*
 * Tests the ability of card 86 on an enemy ally and on an enemy item, calling OnUseAbility
 * directly after SetTarget. UncommonValnotecAllyCard86 deals 99 damage to the target and to
 * itself, so both health checks expect 0.
 */
using UnityEngine;
using SharpUnit;

public class ex086_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex086_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(86, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestAllyDestroyed() {
		ShadowEraCard targetAlly = new ShadowEraCard (21, 1);
		targetAlly.curHealth = 10;
		
		GameModel.AddAlly (testCard);
		GameModel.AddAlly (targetAlly);
		
		testCard.SetTarget(targetAlly);
		testCard.OnUseAbility();
		
		Assert.AreEqual(testCard.curHealth, 0);
		Assert.AreEqual(targetAlly.curHealth, 0);
	}
	
	[Test]
	public void TestItemDestroyed() {
		// Card 63 on side 1 is placed as an item, and the last check expects no enemy items after
		// the 99 damage.
		ShadowEraCard targetTrap = new ShadowEraCard (63, 1);
		
		GameModel.AddAlly (testCard);
		GameModel.AddItem (targetTrap);
		
		testCard.SetTarget(targetTrap);
		testCard.OnUseAbility();
		
		Assert.AreEqual(testCard.curHealth, 0);
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
	}
}
