/*
 * Exercises the item-destroying ally through GameModel.Cast in two tests. The first targets an
 * enemy item and expects both cards in the graveyard; the second cancels targeting.
 */
using UnityEngine;
using SharpUnit;

public class LowCostItemBanishCard_Test : TestCase {
	private ShadowEraCard testCard;
	
	public LowCostItemBanishCard_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( 4, CardSet.Expansion, 0 );
	}
	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		ShadowEraCard target = new ShadowEraCard( 63, 1 );
		GameModel.AddItem( target );
		GameModel.Cast( testCard );
		testCard.SetTarget( target );
		testCard.OnCast();
		target.Update( 2.0f );
		Assert.True( GameModel.GraveyardContains( target ) );
		Assert.True( GameModel.GraveyardContains( testCard ) );
	}
	
	[Test]
	public void TestCancel() {
		PlayerController player = new PlayerController();
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		// Casting from hand enters the target state. Cancelling returns to the action state, and
		// the card is then expected on the board as an ally.
		Assert.True( GameModel.CurGameState() == GameModel.GameStateType.target);
		player.CancelTargeting();
		testCard.Update( 3.0f );
		Assert.True( GameModel.CurGameState() == GameModel.GameStateType.action);
		Assert.True( GameModel.AlliesContains( testCard ) );
	}
}
