/*
 * Tests card 95 of the Expansion set, an ally whose ability takes a card from the graveyard. The
 * first test checks that the ability needs a graveyard target before it can be used, and that
 * paying for one use taps resources from 2 mana down to 1. The second test checks which graveyard
 * cards are offered, and that the chosen card leaves the graveyard and becomes the ally's only
 * attachment. SetUp builds a new GameModel for each test.
 */
using UnityEngine;
using SharpUnit;

public class ex095_Test: TestCase
{
    ShadowEraCard testCard;

	public ex095_Test()
	{

	}

	public override void SetUp()
	{
		// GameModel.model is static, so it is replaced here to keep state from one test out of the
		// next.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(95, CardSet.Expansion, 0);
    }

	public override void TearDown()
	{

	}

    [SharpUnit.Test]
	public void TestCostResourceAndCanCast()
	{
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);

        Assert.AreEqual(0, GameModel.availableMana);
        // With an empty graveyard there is nothing to pick, so the ability is unusable.
        Assert.AreEqual(0, testCard.GetTargets().Count);
        Assert.False(testCard.CanUseAbility());

        ShadowEraCard resource1 = new ShadowEraCard(26, 0);
        ShadowEraCard resource2 = new ShadowEraCard(26, 0);

        GameModel.AddResource(resource1);
        GameModel.AddResource(resource2);

        Assert.AreEqual(2, GameModel.ResourcesCount());
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(2, GameModel.availableMana);

        Assert.AreEqual(0, testCard.GetTargets().Count);
        // Two mana alone do not enable it. It turns usable only once card 154 is in the graveyard.
        Assert.False(testCard.CanUseAbility());

        ShadowEraCard target = new ShadowEraCard(154, 0);
        GameModel.AddGraveyard(target);

        Assert.True(testCard.CanUseAbility());

        testCard.SetTarget(target);
        testCard.OnUseAbility();

        // emulate a tap
        int count = 0;
        // Resources whose cardNumber is 0 are set to -1 and counted until the count reaches the
        // ability cost. The expected result of 1 mana means one resource is tapped.
        int cost = testCard.AbilityCost();
        int side = 0;
        for (int i = 0; i < GameModel.ResourcesCount(); i++)
        {
            if (GameModel.GetResource(i).cardNumber == 0)
            {
                GameModel.GetResource(i).SetCard(-1, side);
                count++;
                if (count == cost)
                {
                    break;
                }
            }
        }
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(1, GameModel.availableMana);
     }

    [SharpUnit.Test]
    public void TestUse()
	{
        ShadowEraCard cardFromD = new ShadowEraCard(22, 0);
        GameModel.AddGraveyard(cardFromD);
        ShadowEraCard cardFromC = new ShadowEraCard(66, 0);
        ShadowEraCard cardFromB = new ShadowEraCard(67, 0);
        ShadowEraCard lastCard = new ShadowEraCard(154, 0);
        GameModel.AddGraveyard(cardFromC);
        GameModel.AddGraveyard(cardFromB);
        GameModel.AddGraveyard(lastCard);

        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);
        // Of four graveyard cards, only 66 and 154 are offered.
        Assert.AreEqual(2, testCard.GetTargets().Count);
        Assert.True(testCard.GetTargets().Contains(cardFromC));
        Assert.True(testCard.GetTargets().Contains(lastCard));

        testCard.SetTarget(lastCard);
        testCard.OnUseAbility();
        Assert.False(GameModel.GraveyardContains(lastCard));
        Assert.AreEqual(1, testCard.attachedCards.Count);
        Assert.True(testCard.attachedCards.Contains(lastCard));
    }
}
