using UnityEngine;

/// <summary>
/// Common Hunter ability, card 53 in the tests, cast cost 3. An item: whenever one of its owner's
/// cards kills an enemy ally in combat, the owner gains a new resource.
/// </summary>
public class CommonHunterAbilityCard : SpecificCard {

    public CommonHunterAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
    }
    
    public override void OnCast() {
        GameModel.AddItem(parent);
    }
    
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
        if (attacker.ownerSide != parent.ownerSide || target.ownerSide == parent.ownerSide) {
            return;
        }
        if (target.cardType != CardTypeEnum.Ally || target.curHealth > 0) {
            return;
        }
        GameModel.AddResource(new ShadowEraCard(0, parent.ownerSide));
    }
}
