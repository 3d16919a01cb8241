/*
 * Attaches itself to one enemy hero or enemy ally and weakens that card while attached. GetTargets
 * collects the enemy hero and every enemy ally the current hero may target, and CanCast needs at
 * least one. OnCast attaches the card to the pick, and from then on the three per-card checks
 * react only to the card it is attached to. An attached ally gets -1 attack, and the attached card
 * fails the Protector and Stealth checks, unless GameModel reports it immune to enemy attachments.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyAttachmentCard : SpecificCard 
{
    public EnemyAttachmentCard()
    {

    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        // Earlier picks are cleared so targets[0] is the card chosen in this run.
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToEnemy();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();

        ShadowEraCard enemy = GameModel.GetEnemyHero();
        if (enemy != null 
            && enemy.CanBeTargetedBy(GameModel.GetHero()))
        {
            ret.Add(enemy);
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
            if (card.CanBeTargetedBy(GameModel.GetHero()))
            {
                ret.Add(card);
            }
        }

        return ret;
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // its for ally
        if (card != parent.attachedTo)
        {
            return 0;
        }
        // A hero can hold this card too, but only an attached ally loses attack.
        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }
        // immune to attachment
        if (GameModel.CheckImmuneToEnemyAttachments(card))
        {
            return 0;
        }
        // One point off the shown attack, e.g. 3 becomes 2, as ex103 expects.
        return -1;
    }

    public override void OnCast()
    {
        targets[0].AttachCard(parent);
    }

    /// <summary>
    /// Only the card it is attached to gets false here, so every other card passes this check.
    /// </summary>
    public override bool CheckCanUseProtector(ShadowEraCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }
        if (GameModel.CheckImmuneToEnemyAttachments(check))
        {
            return true;
        }
        return false;
    }

    public override bool CheckCanUseStealth(ShadowEraCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }
        if (GameModel.CheckImmuneToEnemyAttachments(check))
        {
            return true;
        }
        return false;
    }
}
