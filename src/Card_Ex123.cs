/*
 * Attachment that gives its host ally +1 maximum and current health and grants steadfast to every
 * ally on its owner's side while in play. CanCast rejects a second copy when one is already
 * attached to any friendly ally. Detatch undoes the health bonus before the base detach runs. The
 * tests show the steadfast grant removing the host from card 132's target list, the starting
 * health coming back after this card is destroyed, and the attachment staying put when a different
 * ally dies.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SteadfastAttachmentCard : SpecificCard
{
	public SteadfastAttachmentCard() {}
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override bool CanCast()
	{
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(i);
			// Checks the attachments of each friendly ally for this card's own number and set.
			for (int j = 0; j < ally.attachedCards.Count; j++)
			{
				ShadowEraCard card = ally.attachedCards[j];
				if (card.cardNumber == 123 && card.cardSet == CardSet.Expansion)
					return false;
			}
		}
		return (GetTargets().Count > 0);
	}

	public override List<ShadowEraCard> GetTargets()
	{
		// Unlike the other attachments, targets come from GetTargets_FriendlyAllies rather than
		// the attachment variant.
		return GetTargets_FriendlyAllies();
	}

	public override void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		// Maximum rises first so the Heal of 1 has room; for example 3/3 becomes 4/4.
		targets[0].maxHealth++;
		targets[0].Heal(1);
	}

	public override void Detatch()
	{
		// A host at 0 health or less skips the reversal; only a surviving host is adjusted.
		if (parent.attachedTo.curHealth > 0)
		{
			parent.attachedTo.maxHealth--;
			// Lowering the maximum and then dealing 1 damage returns, say, 4/4 to 3/3; no source
			// is given.
			parent.attachedTo.Damage(1, 0, null, false, true);
		}
		// The base detach runs last, so parent.attachedTo is still set when read above.
		base.Detatch();
	}

	public override bool CheckHasSteadfast(ShadowEraCard check)
	{
		if (check.ownerSide != parent.ownerSide)
			return false;
		// The host is never checked, so every owner-side ally qualifies, not only the one this
		// card is attached to.
		if (check.cardType != CardTypeEnum.Ally)
			return false;
		return true;
	}
}

public class ex123_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex123_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(123, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int startHealth = target.curHealth;

		ShadowEraCard testCard2 = new ShadowEraCard(132, 0);
		GameModel.AddHand(testCard2);
		List<ShadowEraCard> targets = testCard2.GetTargets();
		SharpUnit.Assert.AreEqual(1, targets.Count);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		target.Update(2);
		SharpUnit.Assert.AreEqual(startHealth + 1, target.curHealth);
		SharpUnit.Assert.True(GameModel.CheckHasSteadfast(target));
		targets = testCard2.GetTargets();
		SharpUnit.Assert.AreEqual(0, targets.Count);

		testCard.Damage(99);
		target.Update(2);
		SharpUnit.Assert.AreEqual(startHealth, target.curHealth);
		SharpUnit.Assert.False(GameModel.CheckHasSteadfast(target));
	}

	[SharpUnit.Test]
	public void TestOtherAllyIsKilled()
	{
		GameModel.AddHand(testCard);
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int startHealth = target.curHealth;

		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		SharpUnit.Assert.True(target.attachedCards.Contains(testCard));
		SharpUnit.Assert.AreEqual(startHealth + 1, target.curHealth);
		SharpUnit.Assert.True(GameModel.CheckHasSteadfast(target));

		ShadowEraCard target2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target2);
		target2.Damage(99);
		target2.Update(2);
		SharpUnit.Assert.AreEqual(startHealth + 1, target.curHealth);
		SharpUnit.Assert.True(GameModel.CheckHasSteadfast(target));
		SharpUnit.Assert.True(target.attachedCards.Contains(testCard));
	}
}
