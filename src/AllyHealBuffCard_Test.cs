/*
 * Checks the ally buff ability: a fresh GameModel per test, the card under test and a target ally
 * both on the board, then one ability use.
 */
using UnityEngine;
using SharpUnit;

public class AllyHealBuffCard_Test : TestCase  {
	private ShadowEraCard testCard;
	
	public AllyHealBuffCard_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( 1, CardSet.Expansion, 0 );
	}
	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		GameModel.AddAlly( testCard );
		ShadowEraCard target = new ShadowEraCard( 21, 0 );
		GameModel.AddAlly( target );
		// Stats are read before the ability fires so the assertions compare against the pre-buff
		// values.
		int curAttack = target.attack;
		int curHealth = target.maxHealth;
		testCard.SetTarget( target );
		testCard.OnUseAbility();
		testCard.Update( 3.0f );
		Assert.AreEqual( curAttack + 1, target.attack );
		Assert.AreEqual( curHealth + 1, target.maxHealth );
		Assert.True( GameModel.GraveyardContains( testCard ) );
	}
}
