using UnityEngine;

public class RareElementalAllyCard100 : SpecificCard 
{
    public RareElementalAllyCard100()
    {

    }

    public override void Init()
    {
        // Each time it deals damage that destroys an enemy ally, its hero gains 1 shadow energy.
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    /// <summary>
    /// Health is already lowered when OnDamage runs, so a killing hit leaves the ally at 0.
    /// </summary>
    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
    {
        if (di.source != parent || di.damage <= 0 || damagedCard.curHealth > 0) return;
        if (damagedCard.cardType != CardTypeEnum.Ally || damagedCard.ownerSide == parent.ownerSide) return;
        ShadowEraCard hero = GameModel.GetHero(parent);
        if (hero != null)
            hero.SetShadowEnergy(hero.shadowEnergy + 1);
    }
}
