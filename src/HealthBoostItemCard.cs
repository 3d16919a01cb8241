/*
 * Acts as an item that anyone may use and that is flagged to use shadow energy. While it is in
 * play, every ally on both sides gets +1 max health. OnCast adds it to the items and raises the
 * allies already in play, and OnSummoned raises any ally that arrives later. OnDestroyed reacts
 * only to this card's own destruction and takes the point back from every ally. Its ability costs
 * 2 and destroys the item.
 */
using UnityEngine;

public class HealthBoostItemCard : SpecificCard 
{
    public HealthBoostItemCard()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
        parent.usableByAnyone = true;
        parent.usesShadowEnergy = true;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetAlly(i);
            card.maxHealth++;
            card.Heal(1);
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
            card.maxHealth++;
            card.Heal(1);
        }
    }

    public override void OnSummoned(ShadowEraCard card)
    {
        if (card.cardType != CardTypeEnum.Ally)
        {
            return;
        }
        card.maxHealth++;
        card.Heal(1);
    }

    public override void OnDestroyed(ShadowEraCard card)
    {
        // Any other destroyed card is ignored.
        if (card != parent)
        {
            return;
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard card_ = GameModel.GetAlly(i);
            card_.maxHealth--;
            // Both max and current health drop by 1. For example, an ally at 3 of 3 became 4 of 4
            // under the item and now goes back to 3 of 3.
            card_.Damage(1, 0.0f, null, false, true);
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard card_ = GameModel.GetEnemyAlly(i);
            card_.maxHealth--;
            card_.Damage(1, 0.0f, null, false, true);
        }
    }

    public override int AbilityCost()
    {
        return 2;
    }

    public override void OnUseAbility()
    {
        // 99 damage destroys the item, which runs OnDestroyed and removes the bonus.
        parent.Damage(99);
    }
}
