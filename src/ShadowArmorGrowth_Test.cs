/*
 * Three tests: durability regrowth when the hero gains shadow energy over a turn cycle, 10 damage
 * to the hero when the armor is destroyed, and allies summoned after the ability being able to
 * attack while an earlier ally cannot.
 */
using SharpUnit;



public class ShadowArmorGrowth_Test : TestCase
{
	ShadowEraCard testCard;
	public ShadowArmorGrowth_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(139, CardSet.Expansion, 0);

	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestArmorPassive()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		int expectedShadowEnergy = hero.shadowEnergy;
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		// Durability is lowered from 5 to 3 so that the one-point gain shows below the cap.
		testCard.durability = 3;
		int expectedArmorDurability = testCard.durability;
		GameModel.EndTurn();
		GameModel.EndTurn();
		// The two turn ends are expected to give the hero one shadow energy, which in turn adds
		// one durability.
		Assert.AreEqual(expectedShadowEnergy + 1, hero.shadowEnergy);
		Assert.AreEqual(expectedArmorDurability + 1, this.testCard.durability);

	}
	[Test]
	public void TestOnDestroyArmor()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		int expectedHeroHealth = hero.curHealth;
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		// Damage(99) is expected to destroy the armor and trigger the 10-damage hit on the hero.
		this.testCard.Damage(99);
		Assert.AreEqual(expectedHeroHealth - 10, hero.curHealth);
	}
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard t0 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(t0);
		Assert.False(t0.CanAttack());
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		// A second Cast of the armor already in play fires its ability and sets usedAbility.
		GameModel.Cast(this.testCard);
		ShadowEraCard t1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(t1);
		ShadowEraCard t2 = new ShadowEraCard(21, 0);
		// t2 passes through the graveyard before being added as an ally, and is still expected to
		// be able to attack.
		GameModel.AddGraveyard(t2);
		GameModel.AddAlly(t2);
		Assert.False(t0.CanAttack());
		Assert.True(t1.CanAttack());
		Assert.True(t2.CanAttack());

	}

}
