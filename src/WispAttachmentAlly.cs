/// <summary>
/// An electric Wisp ally with 0 base attack. It gains 1 attack for each attached card other than
/// Crystals 126. Every attach or detach moves max and current health by 1 and recomputes attack.
/// When it dies at 0 or less health, each attachment from its own side is removed and, if the hand
/// has room and the card is not Crystals 126, taken from the graveyard into hand.
/// </summary>
public class WispAttachmentAlly : SpecificCard
{
    public WispAttachmentAlly()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubType.Wisp;
        parent.attackType = AttackTypeEnum.Electric;
        parent.castCost = 4;
        parent.attack = 0;
        parent.maxHealth = 4;
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card != parent)
        {
            return 0;
        }
        int total = 0;
        for (int i = 0; i < parent.attachedCards.Count; i++)
        {
            // Crystals 126 adds no attack but still changes health through OnCardAttached: two
            // attachments with one of them 126 give +1 attack and +2 health.
            if (!parent.attachedCards[i].IsCardNumber(126, CardSet.Crystals))
            {
                total++;
            }
        }
        return total;
    }

    public override void OnCardAttached(ShadowEraCard attachedCard)
    {
        parent.maxHealth++;
        parent.Heal(1);
        parent.UpdateAttack();
    }

    public override void OnCardDetached(ShadowEraCard detachedCard)
    {
        parent.maxHealth--;
        // Mirrors the Heal in OnCardAttached, so a detach brings current health back down along
        // with the max.
        parent.Damage(1);
        parent.UpdateAttack();
    }

    public override void OnKilled()
    {
        // Leaving play with health above 0 (the test's sacrifice case) returns no attachments.
        if (parent.curHealth > 0)
        {
            return;
        }
        for (int i = 0; i < parent.attachedCards.Count; i++)
        {
            ShadowEraCard card = parent.attachedCards[i];
            // Attachments from the other side are skipped and the index moves on normally.
            if (card.ownerSide == parent.ownerSide)
            {
                parent.RemoveAttachedCard(card);
                // With a full hand, or for Crystals 126, the card is detached but left where
                // removal put it; the test shows that to be the graveyard.
                if (GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize(parent.ownerSide) && !card.IsCardNumber(126, CardSet.Crystals))
                {
                    GameModel.RemoveGraveyard(card);
                    GameModel.AddHand(card);
                }
                // Removal shifts later cards down one slot, so the same index is checked again.
                i--;
            }
        }
    }

}
