/*
 * A spell that takes the last card of the enemy deck into the caster's hand. If the hand is full,
 * nothing is taken. If the enemy deck is empty, the enemy hero takes 1 damage instead. The stolen
 * card's ownerSide is flipped before AddHand. Its object is raised by 2, and it is rotated when it
 * becomes side 1 and the game is not being observed.
 */
using UnityEngine;

public class DeckThiefSpell : SpecificCard
{
    public DeckThiefSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        bool draw = true;

        if (GameModel.HandCount() == GameModel.MaxHandSize())
        {
            draw = false;
        }

        if (GameModel.EnemyDeckCount() == 0)
        {
            GameModel.GetEnemyHero().Damage(1, 0.1f);
            draw = false;
        }

        if (draw)
        {
            // Takes the card at the end of the enemy deck list.
            int tempIndex = GameModel.EnemyDeckCount() - 1;
            ShadowEraCard tempCard = GameModel.GetEnemyDeck(tempIndex);

            GameModel.RemoveDeck(tempCard);

            // Sides are 0 and 1, so 1 - side swaps them; this happens before the card is added to
            // the hand.
            tempCard.ownerSide = 1 - tempCard.ownerSide;

            GameModel.AddHand(tempCard);
            if (tempCard.gameObject != null)
            {
                if (tempCard.ownerSide == 1 && !GameManager.mpIsObserving)
                {
                    sTween.rotateBy(tempCard.gameObject, 0.5f, 0, 0, 0, -0.5f);
                }
                Vector3 tempPosition = tempCard.gameObject.transform.position;
                tempPosition.y += 2;
                tempCard.gameObject.transform.position = tempPosition;
            }
        }

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        return 100;
    }
}
