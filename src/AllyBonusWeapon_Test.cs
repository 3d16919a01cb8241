/*
 * Checks the ally bonus weapon. After it is cast, the hero's attack on an enemy ally costs that
 * ally the weapon's attack plus one. A friendly ally and an enemy ally in hand then each report a
 * summoning cost one above their printed cost.
 */
using SharpUnit;



public class AllyBonusWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public AllyBonusWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(144, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(4, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemy = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemy);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		GameModel.Attack(hero, enemy);
		// The expected loss is attack plus the ally bonus: attack 1 removes 2 health.
		Assert.AreEqual(enemy.maxHealth - this.testCard.attack - 1, enemy.curHealth);
		ShadowEraCard c = new ShadowEraCard(21, 0);
		GameModel.AddHand(c);
		int expected = c.castCost;
		ShadowEraCard enemy_c = new ShadowEraCard(21, 1);
		GameModel.AddHand(enemy_c);
		int enemy_expected = enemy_c.castCost;
		Assert.AreEqual(expected + 1, GameModel.GetSummoningCost(c));
		Assert.AreEqual(enemy_expected + 1, GameModel.GetSummoningCost(enemy_c));
	}
}
