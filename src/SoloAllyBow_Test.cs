/*
 * Side 0 has one ally and one deck card. After casting the bow and ending the turn, the draw lands
 * on side 0, which reads as the enemy hand once play passes to side 1.
 */
using SharpUnit;



public class SoloAllyBow_Test : TestCase
{
	ShadowEraCard testCard;
	public SoloAllyBow_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(145, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(4, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemy_hero = new ShadowEraCard(4, 1);
		GameModel.SetHero(enemy_hero);
		ShadowEraCard c1 = new ShadowEraCard(21, 0);
		GameModel.AddDeck(c1);
		ShadowEraCard c2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(c2);
		GameModel.SetCurSide(0);
		int initCount = GameModel.HandCount();
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		Assert.AreEqual(1, GameModel.AlliesCount());
		GameModel.EndTurn();
		Assert.AreEqual(initCount + 1, GameModel.EnemyHandCount());
	}
}
