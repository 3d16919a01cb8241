/*
 * Attachment for a friendly ally that taxes opponents for targeting it and shields it once shadow
 * energy has been used. Whenever the host is targeted, the targeting card's hero loses 2 shadow
 * energy; after GameModel.usedShadowEnergy is set, the host can no longer be targeted and
 * non-combat damage to it is fully cancelled. The test gives the enemy hero 10 energy and expects
 * 8 after a curse targets the host.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergyTaxAttachmentCard : SpecificCard
{
	public EnergyTaxAttachmentCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
	}

	public override bool CanBeTargeted(ShadowEraCard check)
	{
		// Only the host is affected; every other card keeps its normal targeting.
		if (check != parent.attachedTo)
			return true;
		if (!GameModel.usedShadowEnergy)
			return true;
		return false;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (check != parent.attachedTo)
			return 0;

		if (!GameModel.usedShadowEnergy)
			return 0;

		if (isCombatDamage)
			return 0;

		// Returning the full damage cancels it entirely; combat damage still goes through.
		return damage;
	}

	public override void OnTargeted(ShadowEraCard targeter, ShadowEraCard target)
	{
		if (target != parent.attachedTo)
			return;

		// The tax falls on the hero of the targeting card's side, with no side check, so the
		// host's own player pays too; if no hero is found nothing is charged.
		ShadowEraCard hero = GameModel.GetHero(targeter);
		if (hero!=null)
		{
			hero.SetShadowEnergy(hero.shadowEnergy-2);
		}
	}
}

public class ex119_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex119_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(119, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void SampleTest()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(5, 1);
		GameModel.SetHero(hero2);
		hero2.shadowEnergy = 10;


		ShadowEraCard friendly = new ShadowEraCard(26, 0);
		GameModel.AddAlly(friendly);
		ShadowEraCard enemy = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemy);
		enemy.curHealth = 10;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(friendly);
		testCard.OnCast();

		enemy.Update(5);
		GameModel.EndTurn();
		GameModel.Cast(hero2);

		SharpUnit.Assert.AreEqual(friendly.maxHealth, friendly.curHealth);
		hero2.shadowEnergy = 10;
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		ShadowEraCard curseCard = new ShadowEraCard(71, 1);
		GameModel.AddHand(curseCard);
		GameModel.Cast(curseCard);
		curseCard.SetTarget(friendly);
		curseCard.OnCast();
		SharpUnit.Assert.AreEqual(8, hero2.shadowEnergy);
	}
}
