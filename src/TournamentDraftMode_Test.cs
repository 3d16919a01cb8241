using System.Collections.Generic;
using System.Reflection;
using SharpUnit;
using UnityEngine;

/// <summary>
/// The draft of a tournament (TournamentDraftMode): the seat's own first pack, the packs passed
/// around the table after each turn's picks (one way at even pack rounds, the other way at odd
/// ones), the next round's packs, and the deck built when the picks end: from the picks and every
/// hero, a hero only with 29 cards it may use, at most four of a card.
/// </summary>
public class TournamentDraftMode_Test : TestCase
{
	private TournamentDraftMode draft;

	public TournamentDraftMode_Test() {}

	public override void SetUp()
	{
		GameManager.Instance.playerId = "9";
		GameManager.cardAssetBundle = new AssetBundle();
		// Two seats, two packs each: seat 0 is player 7, seat 1 is this player (9).
		draft = new TournamentDraftMode(new GameObject("DraftMode"), "21,22,23:31,32,33#41,42,43:51,52,53", "7:Ann#9:Bob#");
	}

	public override void TearDown()
	{
		GameManager.cardAssetBundle = null;
	}

	private List<int> Library()
	{
		return (List<int>)typeof(TournamentDraftMode).GetField("library", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(draft);
	}

	private List<int> Deck()
	{
		return (List<int>)typeof(TournamentDraftMode).GetField("deck", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(draft);
	}

	private bool CheckCard(int card)
	{
		return (bool)typeof(TournamentDraftMode).GetMethod("CheckCard", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(draft, new object[] { card });
	}

	// The picks so far, as the deck strip shows them while drafting; then the picks end.
	private void EndPicks(int card, int copies)
	{
		for (int i = 0; i < copies; i++) {
			Deck().Add(card);
		}
		draft.GoToNextTurn("21#41", 6, 0);
	}

	[Test]
	public void TestOwnSeatFirstPack()
	{
		Assert.AreEqual(3, Library().Count);
		Assert.AreEqual(41, Library()[0]);
		Assert.AreEqual(43, Library()[2]);
	}

	[Test]
	public void TestPacksPassAfterThePicks()
	{
		// Pack round 0 passes to the next seat: seat 1 gets seat 0's pack, less seat 0's pick.
		draft.GoToNextTurn("21#41", 0, 1);
		Assert.AreEqual(2, Library().Count);
		Assert.AreEqual(22, Library()[0]);
		Assert.AreEqual(23, Library()[1]);
	}

	[Test]
	public void TestNextRoundOpensOwnPackAndPassesBack()
	{
		draft.GoToNextTurn("21#41", 1, 0);
		Assert.AreEqual(51, Library()[0]);
		Assert.AreEqual(3, Library().Count);
		// Pack round 1 passes the other way; with two seats seat 1 again gets seat 0's pack.
		draft.GoToNextTurn("31#52", 1, 1);
		Assert.AreEqual(2, Library().Count);
		Assert.AreEqual(32, Library()[0]);
		Assert.AreEqual(33, Library()[1]);
	}

	[Test]
	public void TestPicksEndWithEveryHero()
	{
		EndPicks(71, 3);
		Assert.AreEqual(0, Deck().Count);
		Assert.AreEqual(21, Library().Count);
		Assert.AreEqual(1, Library()[0]);
		Assert.AreEqual(20, Library()[19]);
		Assert.AreEqual(71, Library()[20]);
	}

	[Test]
	public void TestHeroNeedsTwentyNineCards()
	{
		// Hero 5 may use the mage ability 71, hero 12 may not.
		EndPicks(71, 28);
		Assert.False(CheckCard(5));
		draft = new TournamentDraftMode(new GameObject("DraftMode"), "21,22,23:31,32,33#41,42,43:51,52,53", "7:Ann#9:Bob#");
		EndPicks(71, 29);
		Assert.True(CheckCard(5));
		Assert.False(CheckCard(12));
	}

	[Test]
	public void TestDeckTakesFourOfACardForItsHero()
	{
		EndPicks(71, 30);
		draft.AddCardToDeck(5);
		Assert.False(CheckCard(6));
		for (int i = 0; i < 3; i++) {
			draft.AddCardToDeck(71);
		}
		Assert.True(CheckCard(71));
		Assert.True(CheckCard(1071));
		draft.AddCardToDeck(71);
		Assert.False(CheckCard(71));
		Assert.False(CheckCard(1071));
		// A shadow ally does not fit the human hero.
		Assert.False(CheckCard(41));
		Assert.AreEqual(5, Deck().Count);
		Assert.AreEqual(5, Deck()[0]);
	}

	[Test]
	public void TestDeckCardDroppedInTheDeckStays()
	{
		EndPicks(71, 30);
		draft.AddCardToDeck(5);
		for (int i = 0; i < 4; i++) {
			draft.AddCardToDeck(71);
		}
		// A short drag of a deck card (the hero, or a fourth copy), dropped inside the deck area.
		typeof(TournamentDraftMode).GetField("isDragged", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(draft, true);
		typeof(TournamentDraftMode).GetField("lastPosition", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(draft, new Vector3(0, 4, -50));
		List<GameObject> deckCards = (List<GameObject>)typeof(TournamentDraftMode).GetField("deckCards", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(draft);
		draft.OnMouseUp(deckCards[0]);
		Assert.AreEqual(5, Deck().Count);
	}

	[Test]
	public void TestRemovingTheHeroClearsTheDeck()
	{
		EndPicks(71, 30);
		draft.AddCardToDeck(5);
		draft.AddCardToDeck(71);
		draft.RemoveCardFromDeck(71);
		Assert.AreEqual(1, Deck().Count);
		draft.AddCardToDeck(71);
		draft.RemoveCardFromDeck(5);
		Assert.AreEqual(0, Deck().Count);
		// Every pick is back in the library, with the heroes.
		Assert.AreEqual(21, Library().Count);
	}
}
