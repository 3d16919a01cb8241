using UnityEngine;
using SharpUnit;
using System.Collections.Generic;

/// <summary>
/// The two-character move record of a match between players (GameManager.RecordMove) and its
/// replay by ReplayController on the rules model, with no Gameplay scene and no match id, so
/// nothing is sent to the server. A history recorded on one table is replayed on another dealt the
/// same way, and both must end alike.
/// </summary>
public class ReplayController_Test : TestCase {
	private ShadowEraCard hero;
	private ShadowEraCard enemyHero;

	public ReplayController_Test() {
	}

	public override void SetUp() {
		GameManager.mid = 0;
		GameManager.mpHistory = string.Empty;
		GameManager.mpTurnIndex = 0;
	}

	public override void TearDown() {
		GameManager.mpHistory = string.Empty;
		GameManager.mpTurnIndex = 0;
	}

	/// <summary>
	/// A fresh table for side 0: hero 1 with 10 shadow energy, two resources and three cards in
	/// hand; the other side has hero 5 and an ally of cost 2.
	/// </summary>
	private void Deal() {
		GameModel.model = new GameModel();
		hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		enemyHero = new ShadowEraCard(5, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(26, 1));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(26, 0));
		GameModel.AddHand(new ShadowEraCard(27, 0));
	}

	/// <summary>Plays the history until the replay stops, as the game's frames would.</summary>
	private void Replay(string history) {
		GameManager.mpHistory = history;
		GameManager.mpTurnIndex = 0;
		ReplayController replay = new ReplayController();
		for (int i = 0; i < 20; i++) {
			replay.Update(1.0f);
		}
	}

	[Test]
	public void TestRecordMove() {
		// Each move is its letter and the card's place among the highlighted cards: 0 to 9, then A
		// for 10 and B for 11; no card is "-".
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		for (int i = 0; i < 12; i++) {
			cards.Add(new ShadowEraCard(26, 0));
		}
		GameModel.highlightedCards = cards;
		GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, cards[3]);
		GameManager.RecordMove(GameManager.MoveTypeEnum.cast, cards[11]);
		GameManager.RecordMove(GameManager.MoveTypeEnum.attack, cards[10]);
		GameManager.RecordMove(GameManager.MoveTypeEnum.target, null);
		GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, new ShadowEraCard(27, 0));
		GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
		Assert.True(GameManager.mpHistory == "S3CBAAT-S-ET");
		Assert.AreEqual(12, GameManager.mpTurnIndex);
	}

	[Test]
	public void TestReplaySacrificeAndEndTurn() {
		// The player sacrifices the third card of the hand and ends the turn.
		Deal();
		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		ShadowEraCard sacrificed = GameModel.GetHand(2);
		GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, sacrificed);
		new PlayerController().SacrificeCard(sacrificed);
		GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
		GameModel.GameStateActivate(GameModel.GameStateType.discard);
		string history = GameManager.mpHistory;
		Assert.True(history == "S2ET");

		// The other side replays it on its own table.
		Deal();
		GameModel.GameStateActivate(GameModel.GameStateType.sacrifice);
		Replay(history);
		Assert.AreEqual(4, GameManager.mpTurnIndex);
		Assert.AreEqual(3, GameModel.ResourcesCount());
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(21, GameModel.GetHand(0).cardNumber);
		Assert.AreEqual(26, GameModel.GetHand(1).cardNumber);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.discard);
	}

	[Test]
	public void TestReplayCancelRefundsShadowEnergy() {
		// The hero's ability (cost 4, paid with shadow energy) is begun and then cancelled: the
		// player gets the energy back, and so must the other side replaying "T-".
		Deal();
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.Cast(hero);
		Assert.AreEqual(6, hero.shadowEnergy);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.target);
		new PlayerController().CancelTargeting();
		Assert.AreEqual(10, hero.shadowEnergy);
		Assert.True(GameManager.mpHistory == "T-");

		Deal();
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		GameModel.Cast(hero);
		Replay("T-");
		Assert.AreEqual(10, hero.shadowEnergy);
		Assert.AreEqual(0, GameModel.GetResource(0).cardNumber);
		Assert.AreEqual(0, GameModel.GetResource(1).cardNumber);
		Assert.True(GameModel.CurGameState() == GameModel.GameStateType.action);
	}

	[Test]
	public void TestReplayAttackTargetIsTargeted() {
		// Card 119 on an ally costs whoever targets that ally 2 shadow energy. An attack replayed
		// from the history targets the ally as the attacker's own client does.
		GameModel.model = new GameModel();
		GameModel.SetHero(new ShadowEraCard(1, 0));
		enemyHero = new ShadowEraCard(5, 1);
		GameModel.SetHero(enemyHero);
		ShadowEraCard defender = new ShadowEraCard(26, 0);
		GameModel.AddAlly(defender);
		defender.curHealth = 10;
		ShadowEraCard attachment = new ShadowEraCard(119, CardSet.Expansion, 0);
		GameModel.AddHand(attachment);
		GameModel.Cast(attachment);
		attachment.SetTarget(defender);
		attachment.OnCast();
		GameModel.EndTurn();

		ShadowEraCard attacker = new ShadowEraCard(26, 1);
		GameModel.AddAlly(attacker);
		enemyHero.shadowEnergy = 10;
		GameModel.GameStateActivate(GameModel.GameStateType.target);
		GameModel.attacker = attacker;
		GameModel.highlightedCards = GameModel.GetAttackTargets(attacker, false);
		int index = GameModel.highlightedCards.IndexOf(defender);
		Assert.True(index >= 0);
		ReplayController replay = new ReplayController();
		replay.SetAttacking(true);
		GameManager.mpHistory = "T" + index;
		GameManager.mpTurnIndex = 0;
		replay.Update(1.0f);
		Assert.AreEqual(8, enemyHero.shadowEnergy);
		Assert.AreEqual(10 - attacker.attack, defender.curHealth);
	}
}
