/*
 * Verifies the shield. SetTarget and OnUseAbility are called directly on a friendly ally, skipping
 * the energy cost and targeting flow. An enemy ally's attack should then leave that ally's health
 * unchanged.
 */
using SharpUnit;



public class AllyShieldArmor_Test : TestCase
{
	ShadowEraCard testCard;
	public AllyShieldArmor_Test (): base () {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(138, CardSet.Expansion, 0);
	}
	public override void TearDown()
	{

	}
	[Test]
	public void TestTargetTakeNoDamage()
	{
		GameModel.SetHero(new ShadowEraCard(7, 0));
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		ShadowEraCard o = new ShadowEraCard(21, 0);
		GameModel.AddAlly(o);
		int expectedOHealth = o.curHealth;
		this.testCard.SetTarget(o);
		this.testCard.OnUseAbility();
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		GameModel.Attack(attacker, o);
		Assert.AreEqual(expectedOHealth, o.curHealth);

	}
}
