/*
 * Checks both directions. The hero's attack on an enemy ally should put it in the graveyard. A
 * fresh copy that attacks the hero should lose only the weapon's attack in counter-damage.
 */
using SharpUnit;



public class HeavyAllySlayerWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public HeavyAllySlayerWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(146, CardSet.Expansion, 0);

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
		ShadowEraCard enemy = new ShadowEraCard(39, 1);
		GameModel.AddAlly(enemy);
		GameModel.SetCurSide(0);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		GameModel.Attack(hero, enemy);
		enemy.Update(5);
		Assert.True(GameModel.GraveyardContains(enemy));
		enemy = new ShadowEraCard(39, 1);
		GameModel.AddAlly(enemy);
		GameModel.Attack(enemy, hero);
		enemy.Update(2);
		Assert.AreEqual(enemy.maxHealth - this.testCard.attack, enemy.curHealth);
	}
}
