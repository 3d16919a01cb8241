/*
 * Unit tests, written with SharpUnit, for how the AI picks moves. Each test builds a board through
 * GameModel's static methods and sets the side to move. It then calls AIController's GetBestCard,
 * GetBestAttackTarget or DoSacrifice, or a card's AI_PickBestTarget, and asserts on the result.
 * SetUp replaces GameModel.model and the controller before each test, so the tests share no
 * instance. A card is built from two integers, and the second matches the side number given to
 * SetCurSide. GetBestCard's result is compared with a number, with -1 expected where no card
 * should be played, or is used as an index into GameModel.highlightedCards after
 * GetActionReadyCards.
 */
using System;
using SharpUnit;

public class AI_Test : TestCase {

    /// <summary>
    /// Rebuilt in SetUp alongside the model, so no controller instance is shared between tests.
    /// </summary>
    AIController controller;

    public AI_Test ()
	{
	}

    public override void SetUp()
    {
        // The shared static model is replaced before the controller is built, so each test adds
        // its cards to a new GameModel instance.
        GameModel.model = new GameModel ();
        controller = new AIController();
    }

    [Test]
    public void TestAIAlly()
    {
        // Side 1 is set to move before any card is added, and each card below also carries side 1.
        GameModel.SetCurSide(1);
        
        GameModel.AddResource(new ShadowEraCard(0, 1));
        GameModel.AddResource(new ShadowEraCard(0, 1));
        GameModel.AddResource(new ShadowEraCard(0, 1));
        
        // Three hand cards with costs 1, 3 and 6 sit against three resources; the assertion
        // expects index 1 rather than the cheapest card at index 0.
        GameModel.AddHand(new ShadowEraCard(21, 1){ attack = 1, castCost = 1});
        GameModel.AddHand(new ShadowEraCard(21, 1){ attack = 4, castCost = 3});
        GameModel.AddHand(new ShadowEraCard(21, 1){ attack = 6, castCost = 6});
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(1, bestCard);

    }

    [Test]
    public void TestAllyAttackHero()
    {
        ShadowEraCard s = new ShadowEraCard(1, 0);
        GameModel.SetHero(s);
        
        ShadowEraCard s1 = new ShadowEraCard(47, 1);
        GameModel.AddAlly(s1);
        // Cleared after AddAlly. TestExtraSharp shows the AI answering differently for the same
        // board with this flag true and then false.
        s1.SetExhausted(false);
        
        GameModel.SetCurSide(1);
        
        // Side 1 has only a readied ally and side 0 only a hero, and the expected result is the
        // first entry, index 0.
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(0, bestCard);
    }

    [Test]
    public void TestAttackPlusAbility()
    {
        ShadowEraCard s = new ShadowEraCard(1, 0);
        GameModel.SetHero(s);
        
        ShadowEraCard s1 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(s1);

        // SetHero is called a second time here, with a side-1 card, so each side gets its own
        // hero; shadowEnergy is set in the initializer before SetHero receives the card.
        GameModel.SetHero(new ShadowEraCard(13, 1){shadowEnergy = 3});
        ShadowEraCard s2 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(s2);
        s2.SetExhausted(false);

        GameModel.SetCurSide(1);
        // No result is checked here; the test requires only that the call completes on a board
        // where both sides have a hero and an ally.
        controller.GetBestCard();
    }

    [Test]
    public void TestGetBestAttackTarget()
    {
        ShadowEraCard s = new ShadowEraCard(1, 0);
        GameModel.SetHero(s);
        
        ShadowEraCard s1 = new ShadowEraCard(47, 1);
        GameModel.AddAlly(s1);
        s1.SetExhausted(false);
        
        GameModel.SetCurSide(1);
        
        // Asks for s1's target directly. With no side-0 ally on the board, the side-0 hero s is
        // the expected target.
        ShadowEraCard best = controller.GetBestAttackTarget(s1);
        
        Assert.True(best == s);
        
    }

    [Test]
    public void TestGetBestAttackTargetWithAlly()
    {
        ShadowEraCard s = new ShadowEraCard(1, 0);
        GameModel.SetHero(s);
        
        ShadowEraCard s2 = new ShadowEraCard(21, 0);
        // Lowering this side-0 ally's health to 1 is the one difference from the previous test,
        // and it makes the ally, not the hero, the expected target.
        s2.curHealth = 1;
        GameModel.AddAlly(s2);
        
        ShadowEraCard s1 = new ShadowEraCard(47, 1);
        GameModel.AddAlly(s1);
        s1.SetExhausted(false);
        
        GameModel.SetCurSide(1);
        
        ShadowEraCard best = controller.GetBestAttackTarget(s1);
        
        Assert.True(best == s2);      
    }


    [Test]
    public void TestAbility()
    {
        ShadowEraCard s = new ShadowEraCard(1, 0);
        GameModel.SetHero(s);
        
        ShadowEraCard s1 = new ShadowEraCard(47, 0);
        GameModel.AddAlly(s1);
        
        GameModel.SetHero(new ShadowEraCard(13, 1){shadowEnergy = 3});
        
        GameModel.SetCurSide(1);
        
        // Side 1 has a hero with 3 shadowEnergy and no ally or hand card, and index 0 is expected.
        int best = controller.GetBestCard();
        
        Assert.AreEqual(0, best);
    }

    [Test]
    public void TestRecursive()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        ShadowEraCard ally0 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally0);
        ShadowEraCard hand1 = new ShadowEraCard(21, 0);
        GameModel.AddHand(hand1);
        ShadowEraCard hand2 = new ShadowEraCard(21, 0);
        GameModel.AddHand(hand2);
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));

        ShadowEraCard hero1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        ShadowEraCard hand11 = new ShadowEraCard(74, 1);
        GameModel.AddHand(hand11);
        ShadowEraCard hand12 = new ShadowEraCard(79, 1);
        GameModel.AddHand(hand12);
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));

        GameModel.SetCurSide(1);

        // Each side has four resources and two hand cards, and side 0 also has an ally; nothing is
        // asserted, so the test only requires GetBestCard to return.
        controller.GetBestCard();
    }

    [Test]
    public void TestOverwhelmed()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        ShadowEraCard ally0 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally0);
        ShadowEraCard ally1 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally1);
        ShadowEraCard hand12 = new ShadowEraCard(47, 1);
        GameModel.AddHand(hand12);
        
        ShadowEraCard hero1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        GameModel.SetCurSide(1);
        
        // Side 1 has four resources and faces two side-0 allies, and the first entry, index 0, is
        // expected.
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(0, bestCard);
    }
    
    [Test]
    public void TestIntoTheForest()
    {
        GameModel.SetCurSide(1);
        ShadowEraCard hero = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero);
        
        ShadowEraCard intoTheForest = new ShadowEraCard(86, 1);
        GameModel.AddHand(intoTheForest);
        
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        // With one resource and no side-0 ally, the hand card is not expected to be played, so -1
        // is asserted.
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(-1, bestCard);    
        
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        ally.SetExhausted(false);
        
        // The model is not reset between the two calls; the readied side-0 ally is the only
        // change, and it turns -1 into 0.
        bestCard = controller.GetBestCard();
        
        Assert.AreEqual(0, bestCard); 
    }
    
    [Test]
    public void TestDamageTarget()
    {
        ShadowEraCard corsair = new ShadowEraCard(134, 0);
        GameModel.AddHand(corsair);
        
        ShadowEraCard hero = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero);
        
        ShadowEraCard citizen = new ShadowEraCard(47, 1);
        GameModel.AddAlly(citizen);
        
        // The card itself picks the target, and no SetCurSide call comes first. With only a side-1
        // hero and an ally whose health is left unchanged, the hero is expected.
        ShadowEraCard bestTarget = corsair.AI_PickBestTarget();
        
        Assert.True(bestTarget == hero);
        
        ShadowEraCard rootbeard = new ShadowEraCard(45, 1);
        GameModel.AddAlly(rootbeard);
        // curHealth is set after AddAlly; at 3, this ally becomes the expected target instead of
        // the hero.
        rootbeard.curHealth = 3;
        
        bestTarget = corsair.AI_PickBestTarget();
        
        Assert.True(bestTarget == rootbeard);
    }
    
    [Test]
    public void TestAI8Resources()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        
        GameModel.SetCurSide(1);
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        ShadowEraCard hand = new ShadowEraCard(21, 1);
        GameModel.AddHand(hand);
        
        // With eight resources already in play, DoSacrifice is expected to leave the single hand
        // card in hand, and that card is then expected as index 0.
        controller.DoSacrifice();
        
        Assert.AreEqual(1, GameModel.HandCount());
        
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(0, bestCard);
    }
    
    [Test]
    public void TestExtraSharp()
    {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        
        GameModel.SetCurSide(1);
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        ShadowEraCard ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);
        // Starting exhausted, the ally leads to -1; readying the same ally below changes the
        // answer.
        ally.SetExhausted(true);
        
        ShadowEraCard useMeCard = new ShadowEraCard(154, 1);
        GameModel.AddHand(useMeCard);
        
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(-1, bestCard);
        
        ally.SetExhausted(false);
        
        bestCard = controller.GetBestCard();
        
        // GetActionReadyCards fills highlightedCards so the returned index can be mapped back to a
        // card; the assertion checks that it lands on useMeCard.
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.highlightedCards[bestCard] == useMeCard);
    }
    
    [Test]
    public void TestTerAdunAbility()
    {
        GameModel.SetHero(new ShadowEraCard(11, 1){shadowEnergy = 4});
        ShadowEraCard darkness = new ShadowEraCard(63, 1);
        GameModel.AddItem(darkness);
        
        ShadowEraCard ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);
        
        // No SetCurSide call in this test. The hero has 4 shadowEnergy and an item and an ally are
        // on the board, yet -1 is expected.
        int bestCard = controller.GetBestCard();
        
        Assert.AreEqual(-1, bestCard);
    }
    
    [Test]
    public void TestAITime()
    {
        GameModel.SetHero(new ShadowEraCard(1, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(71, 0));
        GameModel.AddHand(new ShadowEraCard(71, 0));
        
        GameModel.SetHero(new ShadowEraCard(1, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddHand(new ShadowEraCard(71, 1));
        GameModel.AddHand(new ShadowEraCard(71, 1));
        // EndTurn, rather than SetCurSide, sets up the turn before timing.
        GameModel.EndTurn();
        
        // DateTime.Now gives wall-clock time, so the one-second limit covers the whole GetBestCard
        // call with four allies and two hand cards per side.
        DateTime t0 = DateTime.Now;
        controller.GetBestCard();
        DateTime t1 = DateTime.Now;
        Assert.True((t1-t0).TotalSeconds < 1.0);
    }
    
    [Test]
    public void TestFireballWithManyAllies()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        
        ShadowEraCard hero1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard fireball = new ShadowEraCard(71, 1);
        GameModel.AddHand(fireball);
        
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        // The four side-0 allies are added after side 1's hand and resources, and the chosen index
        // is expected to map to the fireball card.
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        
        GameModel.SetCurSide(1);
        int bestCard = controller.GetBestCard();
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.highlightedCards[bestCard] == fireball);
    }
    
    // Had an edge case where they would not play a card
    // on ally and items with hand full. would also exhaust
    // a lot of stuff
    [Test]
    public void TestRefuseToMove()
    {
        GameModel.SetHero(new ShadowEraCard(17, 0));
        
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        
        GameModel.AddAlly(new ShadowEraCard(49, 0));
        GameModel.AddAlly(new ShadowEraCard(41, 0));
        GameModel.AddAlly(new ShadowEraCard(49, 0));
        GameModel.AddAlly(new ShadowEraCard(112, 0));
        
        GameModel.AddItem(new ShadowEraCard(155, 0));
        
        GameModel.AddHand(new ShadowEraCard(44, 0));
        GameModel.AddHand(new ShadowEraCard(114, 0));
        GameModel.AddHand(new ShadowEraCard(151, 0));
        GameModel.AddHand(new ShadowEraCard(154, 0));
        GameModel.AddHand(new ShadowEraCard(154, 0));
        GameModel.AddHand(new ShadowEraCard(155, 0));
        
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        GameModel.SetHero(new ShadowEraCard(5, 1));
        GameModel.AddAlly(new ShadowEraCard(30, 1));
        GameModel.AddItem(new ShadowEraCard(76, 1));
        
        GameModel.AddHand(new ShadowEraCard(71, 1));
        GameModel.AddHand(new ShadowEraCard(74, 1));
        GameModel.AddHand(new ShadowEraCard(79, 1));
        GameModel.AddHand(new ShadowEraCard(133, 1));
        GameModel.AddHand(new ShadowEraCard(134, 1));
        
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        GameModel.AddDeck(new ShadowEraCard(71, 0));
        GameModel.AddDeck(new ShadowEraCard(71, 0));
        GameModel.AddDeck(new ShadowEraCard(71, 0));
        
        GameModel.EndTurn();
        
        // After EndTurn, any result other than -1 passes; which card is chosen is not checked.
        int bestCard = controller.GetBestCard();
        
        Assert.True(bestCard != -1);
    }
    
    [Test]
    public void TestNishavenAbility()
    {
        ShadowEraCard knight = new ShadowEraCard(5, 1);
        GameModel.SetHero(knight);
        knight.shadowEnergy = 6;
        
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        
        GameModel.SetCurSide(1);
        // Checks that the hero itself is among the ready cards before the AI runs. Side 1 has no
        // ally or hand card, and index 0 is expected.
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.highlightedCards.Contains(knight));
        int bestCard = controller.GetBestCard();
        Assert.AreEqual(0, bestCard);
    }
    
    [Test]
    public void TestMultipleTargets()
    {
        ShadowEraCard hero0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        ShadowEraCard hero1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        
        GameModel.AddHand(new ShadowEraCard(21, 0));
        ShadowEraCard bomb = new ShadowEraCard(79, 1);
        GameModel.AddHand(bomb);
        
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        GameModel.SetCurSide(1);
        // Confirming that the bomb is ready before the AI runs means a later failure points at the
        // choice rather than at readiness.
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.highlightedCards.Contains(bomb));
        int c = controller.GetBestCard();
        Assert.AreEqual(0, c);
    }
    
    [Test]
    public void TestSpecificCase()
    {
        // Enemey allies
        ShadowEraCard enemyHero = new ShadowEraCard(17, 0);
        GameModel.SetHero(enemyHero);
        GameModel.AddAlly(new ShadowEraCard(112, 0));
        GameModel.AddAlly(new ShadowEraCard(44, 0));
        GameModel.AddAlly(new ShadowEraCard(49, 0));
        
        ShadowEraCard myHero = new ShadowEraCard(6, 1);
        GameModel.SetHero(myHero);
        // Shadow energy is set through SetShadowEnergy after SetHero, where the other tests use
        // the initializer.
        myHero.SetShadowEnergy(4);
        GameModel.AddHand(new ShadowEraCard(74, 1));
        GameModel.AddHand(new ShadowEraCard(74, 1));
        GameModel.AddHand(new ShadowEraCard(79, 1));
        GameModel.AddHand(new ShadowEraCard(79, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        
        GameModel.SetCurSide(1);
        // Against three side-0 allies, with two copies each of two hand cards and five resources,
        // index 0 is expected.
        int card = controller.GetBestCard();
                
        Assert.AreEqual(0, card);
        
    }
}
