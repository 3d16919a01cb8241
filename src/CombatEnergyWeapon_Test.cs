/*
 * Both heroes start at 1 shadow energy. The hero holding the weapon then attacks an enemy ally,
 * and each hero should end one above the value read just before the attack.
 */
using SharpUnit;



public class CombatEnergyWeapon_Test : TestCase
{
	ShadowEraCard testCard;
	public CombatEnergyWeapon_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(147, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(19, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 1;
		ShadowEraCard enemyHero = new ShadowEraCard(19, 1);
		GameModel.SetHero(enemyHero);
		enemyHero.shadowEnergy = 1;
		ShadowEraCard enemy = new ShadowEraCard(39, 1);
		GameModel.AddAlly(enemy);
		GameModel.SetCurSide(0);
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		this.testCard.Update(5);
		// The baselines are read after the cast, so any energy change from casting does not
		// disturb the expected +1.
		int expectedOwnerShadowEnergy = hero.shadowEnergy;
		int expectedEnemyShadowEnergy = enemyHero.shadowEnergy;
		GameModel.Attack(hero, enemy);
		enemy.Update(5);
		Assert.AreEqual(expectedOwnerShadowEnergy + 1, hero.shadowEnergy);
		Assert.AreEqual(expectedEnemyShadowEnergy + 1, enemyHero.shadowEnergy);
	}
}
