/*
 * A spell that removes every ally card from the graveyard and heals the caster's hero by 2 for
 * each one. It can be cast only while the hero is hurt and the graveyard holds an ally. The AI
 * counts the same 2 per ally to decide whether the heal is worth it.
 */
using UnityEngine;

public class SoulReaperSpell : SpecificCard
{
    public SoulReaperSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        if (GameModel.GetHero().curHealth == GameModel.GetHero().maxHealth)
        {
            return false;
        }

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                return true;
            }
        }

        return false;
    }

    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        int numHeal = 0;

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            ShadowEraCard tempGrave = GameModel.GetGraveyard(i);

            if (tempGrave.cardType == CardTypeEnum.Ally)
            {
                GameModel.RemoveGraveyard(tempGrave);
                // Unity's Object.Destroy with a time argument removes the object after 2 seconds,
                // leaving time for the effect.
                Object.Destroy(tempGrave.gameObject, 2);
                numHeal += 2;
                // After a removal the list shifts, so the scan restarts from 0 (-1 plus the loop's
                // increment). With allies at indexes 1 and 3, the second one is found on a fresh
                // pass.
                i = -1;
            }
        }

        if (GameModel.CurSide() == 0)
        {
            DoEffect("sfx/SoulReaper-Player", null, 5);
        }
        else
        {
            DoEffect("sfx/SoulReaper-Enemy", null, 5);
        }
        GameModel.GetHero().Damage(-numHeal, 3);

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        int numHeal = 0;

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                numHeal += 2;
            }
        }

        int numNeed = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;

        // Casts when the heal is at least 4 and less than the missing health, or when it is above
        // 10. Three graveyard allies give 6, which is cast if 7 or more health is missing.
        if ((numHeal >= 4 && numHeal < numNeed) || numHeal > 10)
        {
            return 100;
        }

        return -100;
    }
}
