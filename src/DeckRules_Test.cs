using SharpUnit;

/// <summary>
/// The rules that DeckBuilder and AIDeckBuilder rest on: which cards a deck's hero may use
/// (ShadowEraCard.CheckCard against deck[0]), how a card id is taken apart, so that a card and its
/// foil count as copies of one card, and which cards the Custom AI's library holds.
/// </summary>
public class DeckRules_Test : TestCase
{
	public DeckRules_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
	}

	public override void TearDown() {}

	[Test]
	public void TestHumanMageHero()
	{
		// Hero 5: human allies, mage abilities, human abilities and neutral abilities.
		Assert.True(ShadowEraCard.CheckCard(5, 21));
		Assert.True(ShadowEraCard.CheckCard(5, 71));
		Assert.True(ShadowEraCard.CheckCard(5, 131));
		Assert.True(ShadowEraCard.CheckCard(5, 151));
		// Not shadow allies, nor another class's abilities, nor shadow abilities.
		Assert.False(ShadowEraCard.CheckCard(5, 41));
		Assert.False(ShadowEraCard.CheckCard(5, 61));
		Assert.False(ShadowEraCard.CheckCard(5, 81));
		Assert.False(ShadowEraCard.CheckCard(5, 141));
	}

	[Test]
	public void TestShadowWarriorHero()
	{
		// Hero 12: shadow allies, warrior abilities and shadow abilities, but no human cards.
		Assert.True(ShadowEraCard.CheckCard(12, 41));
		Assert.True(ShadowEraCard.CheckCard(12, 61));
		Assert.True(ShadowEraCard.CheckCard(12, 141));
		Assert.False(ShadowEraCard.CheckCard(12, 21));
		Assert.False(ShadowEraCard.CheckCard(12, 71));
		Assert.False(ShadowEraCard.CheckCard(12, 131));
	}

	[Test]
	public void TestFoilHeroAndFoilCard()
	{
		// A foil hero is judged as its plain hero, and a foil card as its plain card.
		Assert.True(ShadowEraCard.CheckCard(1005, 71));
		Assert.False(ShadowEraCard.CheckCard(1005, 41));
		Assert.True(ShadowEraCard.CheckCard(5, 1071));
		Assert.False(ShadowEraCard.CheckCard(5, 1041));
	}

	[Test]
	public void TestSleevesFitEveryHero()
	{
		Assert.True(ShadowEraCard.CheckCard(5, 510001));
		Assert.True(ShadowEraCard.CheckCard(12, 510001));
	}

	[Test]
	public void TestCardAndFoilAreOneCard()
	{
		// The four-copy rule counts id and id +/- 1000 together: both take apart to one number.
		CardNumberInfo plain = ShadowEraCard.GetCardInfo(55);
		CardNumberInfo foil = ShadowEraCard.GetCardInfo(1055);
		Assert.AreEqual(55, plain.cardNumber);
		Assert.AreEqual(55, foil.cardNumber);
		Assert.True(plain.cardFlag == CardFlag.Normal);
		Assert.True(foil.cardFlag == CardFlag.Foil);
		Assert.True(plain.cardSet == CardSet.Crystals);
		Assert.True(foil.cardSet == CardSet.Crystals);
	}

	[Test]
	public void TestExpansionAndSleeveIds()
	{
		CardNumberInfo info = ShadowEraCard.GetCardInfo(11055);
		Assert.AreEqual(55, info.cardNumber);
		Assert.True(info.cardSet == CardSet.Expansion);
		Assert.True(info.cardFlag == CardFlag.Foil);
		info = ShadowEraCard.GetCardInfo(510003);
		Assert.AreEqual(3, info.cardNumber);
		Assert.True(info.cardSet == CardSet.Sleeves);
	}

	[Test]
	public void TestHeroIds()
	{
		// The builders take 1 to 20 and their foils as heroes: plain Crystals numbers up to 20.
		CardNumberInfo info = ShadowEraCard.GetCardInfo(20);
		Assert.AreEqual(20, info.cardNumber);
		Assert.True(info.cardSet == CardSet.Crystals);
		info = ShadowEraCard.GetCardInfo(1020);
		Assert.AreEqual(20, info.cardNumber);
		Assert.True(info.cardSet == CardSet.Crystals);
		Assert.True(info.cardFlag == CardFlag.Foil);
		info = ShadowEraCard.GetCardInfo(21);
		Assert.AreEqual(21, info.cardNumber);
	}

	[Test]
	public void TestAILibraryCards()
	{
		// The Custom AI's library is the Crystals cards 1 to 200.
		Assert.True(ShadowEraCard.IsCardEnabled(1));
		Assert.True(ShadowEraCard.IsCardEnabled(21));
		Assert.True(ShadowEraCard.IsCardEnabled(200));
		Assert.False(ShadowEraCard.IsCardEnabled(201));
		Assert.False(ShadowEraCard.IsCardEnabled(1201));
	}
}
