/*
 * Side 0 gets three resources and side 1 gets four. Two EndTurn calls return play to side 0.
 * Casting the bow should then add one card to side 0's hand from its two-card deck.
 */
using SharpUnit;



public class BowDrawWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public BowDrawWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(141, CardSet.Expansion, 0);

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
		GameModel.AddDeck(c2);
		GameModel.SetCurSide(0);
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.EndTurn();
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.EndTurn();
		// initCount is read after both turn ends, so any draws they cause are excluded. Side 1's 4
		// resources against side 0's 3 meet the >= test.
		int initCount = GameModel.HandCount();
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		Assert.AreEqual(initCount + 1, GameModel.HandCount());
			
	}
}
