/*
 * Recalls an attachment cast onto the card under test and checks where it lands. Each test first
 * confirms the attachment is attached, then fires the ability and expects the host's attachment
 * list emptied and the attachment in a hand.
 */
using UnityEngine;
using SharpUnit;

public class AttachmentRecallCard_Test : TestCase {
	private ShadowEraCard testCard;
	
	public AttachmentRecallCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( 3, CardSet.Expansion, 0 );
	}
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
		GameModel.AddAlly( testCard );
		ShadowEraCard attachment = new ShadowEraCard( 67, 1 );
		attachment.SetTarget( testCard );
		attachment.OnCast();
		Assert.AreEqual( 1, testCard.attachedCards.Count );
		testCard.SetTarget( attachment );
		testCard.OnUseAbility();
		Assert.AreEqual( 0, testCard.attachedCards.Count );
		Assert.True( GameModel.EnemyHandContains( attachment ) );
	}

	[Test]
	public void TestWithStolenCard() {
		GameModel.AddAlly( testCard );
		ShadowEraCard attachment = new ShadowEraCard( 67, 1 );
		// With originalOwner set to 0, the same side-1 attachment is expected in the player's hand
		// rather than the enemy's.
		attachment.originalOwner = 0;
		attachment.SetTarget( testCard );
		attachment.OnCast();
		Assert.AreEqual( 1, testCard.attachedCards.Count );
		testCard.SetTarget( attachment );
		testCard.OnUseAbility();
		Assert.AreEqual( 0, testCard.attachedCards.Count );
		Assert.True( GameModel.HandContains( attachment ) );
	}
}
