/*
 * Fixture for expansion card 68 that only builds the card on a fresh GameModel and defines no
 * tests.
 */
using UnityEngine;
using SharpUnit;

public class ex068_Test : TestCase {

    ShadowEraCard testCard;
    public ex068_Test () {
    }

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(68, CardSet.Expansion, 0);
    }

    public override void TearDown () {
    }
}
