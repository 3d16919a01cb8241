using SharpUnit;

public class TargetedStrikeCard_Test : TestCase {
	ShadowEraCard testCard;

	public TargetedStrikeCard_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(156, 0);
	}

	public override void TearDown() {
	}

	/// <summary>
	/// Of two curses, the AI strikes the enemy's curse on its own ally, not its own curse on the
	/// enemy's ally.
	/// </summary>
	[Test]
	public void TestAIStrikesCurseOnOwnSide() {
		ShadowEraCard ownAlly = new ShadowEraCard(21, 0);
		ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ownAlly);
		GameModel.AddAlly(enemyAlly);
		ShadowEraCard enemyCurse = new ShadowEraCard(67, 1);
		ShadowEraCard ownCurse = new ShadowEraCard(67, 0);
		ownAlly.AttachCard(enemyCurse);
		enemyAlly.AttachCard(ownCurse);

		Assert.True(testCard.cardScript.AI_PickBestTarget() == enemyCurse);
	}
}
