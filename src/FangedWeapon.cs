/*
 * Sets up a hero weapon item with cast cost 3, attack 1, durability 999 and the Fangs attack type.
 * Its AI score comes from the shared AI_ActionScoreHeroItem.
 */
using UnityEngine;

public class FangedWeapon : SpecificCard
{
    public FangedWeapon()
        : base()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
        parent.cardType = CardTypeEnum.Weapon;
        parent.attack = 1;
        parent.durability = 999;
        parent.isItemCard = true;
        parent.attackType = AttackTypeEnum.Fangs;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}
