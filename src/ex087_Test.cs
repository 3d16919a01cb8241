/*
 * Tests card 87 cast from hand. It should be able to attack at once, while a card 21 cast the same
 * way cannot. Its summon should also spend 1 of hero 0's shadow energy to destroy the single enemy
 * item.
 */
using UnityEngine;
using SharpUnit;

public class ex087_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ex087_Test() {
		
	}

	public override void SetUp() {
        GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(87, CardSet.Expansion, 0);
    }
	
	
	public override void TearDown() {
	}

	[Test]
	public void TestSummoned() {
		ShadowEraCard ally0 = new ShadowEraCard (21, 1);
		GameModel.AddAlly (ally0);
		
		ShadowEraCard ally1 = new ShadowEraCard (21, 0);

		GameModel.AddHand (ally1);
		GameModel.Cast (ally1);
		
		Assert.True(GameModel.AlliesContains(ally1));
		Assert.False(ally1.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.True(testCard.CanAttack());
	}
	
	[Test]
	public void TestItemDestroyed() {
		// The hero is set with SetHero, so casting draws its energy from this card.
		ShadowEraCard hero0 = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero0);
		ShadowEraCard item0 = new ShadowEraCard (63, 1);
		
		// This is read before the cast. OnSummoned in UncommonValnotecAllyCard87 lowers energy by
		// 1 only if it is above 0 and side 1 has an item, so item0 must be in play before the
		// cast.
		int currentAvailableMana = hero0.shadowEnergy;
		
		GameModel.AddItem (item0);
		
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
		Assert.AreEqual(currentAvailableMana - 1, hero0.shadowEnergy);
	}
}
