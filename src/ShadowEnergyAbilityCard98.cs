using UnityEngine;

public class ShadowEnergyAbilityCard98 : SpecificCard 
{
    public ShadowEnergyAbilityCard98()
    {

    }

    public override void Init()
    {
        // Your hero gains 3 shadow energy, and the enemy hero's ability is exhausted; EndTurn
        // readies only the side whose turn ends, so it stays unusable through the enemy's next turn.
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override void OnCast()
    {
        ShadowEraCard hero = GameModel.GetHero(parent);
        if (hero != null)
            hero.SetShadowEnergy(hero.shadowEnergy + 3);
        hero = parent.ownerSide == 0 ? GameModel.GetSecondHero() : GameModel.GetFirstHero();
        if (hero != null)
            hero.SetAbilityExhausted(true);
        MoveCastCardToGraveyard();
    }
}
