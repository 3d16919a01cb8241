/*
 * Checks which enemy cards side 0 may attack. SetUp builds a fresh GameModel with an enemy hero
 * and one plain ally on side 1, then makes side 0 current. Each test adds protectors or stealth to
 * side 1 and counts what GetAttackTargets returns. A null attacker is held to the protector and
 * stealth rules, while an attacker built from Expansion card 20 passes both.
 */
using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Protector and stealth rules of GameModel.GetAttackTargets, seen from side 0.
/// </summary>
public class AttackTargets_Test : TestCase
{
	ShadowEraCard enemyHero;
	ShadowEraCard plainAlly;

	public override void SetUp()
	{
		// The model is replaced so that no cards carry over from an earlier test.
		GameModel.model = new GameModel();
		enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		plainAlly = new ShadowEraCard(26, 1);
		GameModel.AddAlly(plainAlly);
		GameModel.SetCurSide(0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestNoProtector()
	{
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets.Contains(enemyHero));
		Assert.True(targets.Contains(plainAlly));
	}

	[Test]
	public void TestProtector()
	{
		ShadowEraCard protector = new ShadowEraCard(27, 1);
		GameModel.AddAlly(protector);
		GameModel.SetCurSide(0);
		// Allies hide behind the protector; the hero stays a target.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets.Contains(enemyHero));
		Assert.True(targets.Contains(protector));
		Assert.False(targets.Contains(plainAlly));
	}

	[Test]
	public void TestStealth()
	{
		// Any countdown above zero hides the ally, and setting it back to 0 makes it a target
		// again in the same test.
		plainAlly.stealthCountdown = 1;
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets.Contains(enemyHero));
		plainAlly.stealthCountdown = 0;
		Assert.True(GameModel.GetAttackTargets(null, false).Contains(plainAlly));
	}

	[Test]
	public void TestAttackerIgnoresProtectorAndStealth()
	{
		ShadowEraCard protector = new ShadowEraCard(27, 1);
		GameModel.AddAlly(protector);
		ShadowEraCard hidden = new ShadowEraCard(26, 1);
		GameModel.AddAlly(hidden);
		hidden.stealthCountdown = 1;
		GameModel.SetCurSide(0);
		ShadowEraCard attacker = new ShadowEraCard(20, CardSet.Expansion, 0);
		GameModel.AddAlly(attacker);
		// Four targets are the hero plus all three side 1 allies; with a null attacker, only the
		// hero and the protector remain.
		Assert.AreEqual(4, GameModel.GetAttackTargets(attacker, false).Count);
		Assert.AreEqual(2, GameModel.GetAttackTargets(null, false).Count);
	}
}
