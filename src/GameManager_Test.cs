using System.Collections.Generic;
using SharpUnit;

public class GameManager_Test : TestCase {

	public GameManager_Test() {
	}

	public override void SetUp() {
	}

	public override void TearDown() {
	}

	/// <summary>
	/// The store for offline play stocks only card 22; the cards it has no entry for are not
	/// stocked.
	/// </summary>
	[Test]
	public void TestDefaultStore() {
		GameManager.SetDefaultStore();
		List<int> cards = GameManager.GetMerchantStore();
		Assert.AreEqual(1, cards.Count);
		Assert.AreEqual(22, cards[0]);
	}
}
