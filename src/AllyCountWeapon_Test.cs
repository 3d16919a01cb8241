/*
 * Checks that the ally count weapon's attack follows its owner's allies. The attack starts from
 * base 0, is 1 after the first ally is added and 2 after the second, so each AddAlly must refresh
 * the weapon's attack.
 */
using SharpUnit;



public class AllyCountWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public AllyCountWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(148, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		ShadowEraCard c1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(c1);
		Assert.AreEqual(1, this.testCard.attack);
		ShadowEraCard c2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(c2);
		Assert.AreEqual(2, this.testCard.attack);
	}
}
