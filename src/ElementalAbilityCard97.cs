using UnityEngine;

public class ElementalAbilityCard97 : SpecificCard 
{
    public ElementalAbilityCard97()
    {

    }

    public override void Init()
    {
        // Your allies get +2 attack until the end of the turn, and the card stays in play until
        // your next turn; meanwhile the enemy cannot target your allies.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override void OnCast()
    {
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
            ally.attackBonusEndTurn += 2;
            ally.UpdateAttack();
        }
        GameModel.AddItem(parent);
    }

    public override void OnTurnStart()
    {
        parent.DestroyCard();
    }

    /// <summary>
    /// The targeting side is the current side, as in the Protector rule of CanBeTargetedBy.
    /// </summary>
    public override bool CanBeTargeted(ShadowEraCard check)
    {
        if (check.cardType != CardTypeEnum.Ally || check.ownerSide != parent.ownerSide) return true;
        return GameModel.CurSide() == parent.ownerSide;
    }
}
