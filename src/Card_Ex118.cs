/*
 * Attachment that raises its host ally's attack by the number of cards attached to that host, and,
 * when the host is killed by damage with a known source, deals 1 damage back to that source. The
 * bonus is not stored: the engine asks GetAttackValueChange, so each event that changes the count
 * (casting, attaching, detaching, this card's destruction) calls UpdateAttack on the host to
 * recompute it. The test expects +1 with only this card attached and +2 after a second attachment.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttachedAttackBoostCard : SpecificCard
{
	/// <summary>
	/// Set when this card is destroyed, so the host's recomputed attack drops the bonus even while
	/// the card is still listed as attached.
	/// </summary>
	bool dying;

	public AttachedAttackBoostCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override bool CanCast()
	{
		return (GetTargets().Count > 0);
	}

	public override void StartTargeting()
	{
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		// Reset on each cast so a card reused after an earlier destruction gives its bonus again.
		dying = false;
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != parent)
			return;
		dying = true;
		if (parent.attachedTo != null)
			parent.attachedTo.UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (card != parent.attachedTo)
			return 0;
		if (dying)
			return 0;
		// Counts every attached card, this one included: two attachments give +2.
		return parent.attachedTo.attachedCards.Count;
	}

	public override void OnCardAttached(ShadowEraCard attachedCard)
	{
		attachedCard.attachedTo.UpdateAttack();
	}

	public override void OnCardDetached(ShadowEraCard detachedCard)
	{
		detachedCard.attachedTo.UpdateAttack();
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (damagedCard != parent.attachedTo)
			return;
		// Only a killing blow triggers the retaliation, and damage without a source has no one to
		// hit back.
		if (damagedCard.curHealth > 0)
			return;
		if (di.source == null)
			return;
		// The dead host is passed as the source of the returned damage.
		di.source.Damage(1, 0, damagedCard);
	}
}

public class ex118_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public ex118_Test()
	{
	}

	override public void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(118, CardSet.Expansion, 0);
	}

	override public void TearDown()
	{
	}

	[SharpUnit.Test]
	public void SampleTest()
	{
		ShadowEraCard friendly = new ShadowEraCard(29, 0);
		GameModel.AddAlly(friendly);
		int startAttack = friendly.attack;
		ShadowEraCard enemy = new ShadowEraCard(26, 1);
		GameModel.AddAlly(enemy);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(friendly);
		testCard.OnCast();

		friendly.Update(5);

		SharpUnit.Assert.AreEqual(startAttack + 1, friendly.attack);


		ShadowEraCard testCard2 = new ShadowEraCard(66, 0);
		GameModel.AddHand(testCard2);
		GameModel.Cast(testCard2);
		testCard2.SetTarget(friendly);
		testCard2.OnCast();

		friendly.Update(5);

		SharpUnit.Assert.AreEqual(startAttack + 2, friendly.attack);

		GameModel.EndTurn();
		friendly.Damage(99, 0, enemy);
		enemy.Update(5);

		SharpUnit.Assert.AreEqual(enemy.maxHealth - 1, enemy.curHealth);
	}
}
