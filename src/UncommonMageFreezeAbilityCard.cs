using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Uncommon Mage freeze ability, card 49 in the tests, cast cost 5. Destroys target frozen enemy
/// ally.
/// </summary>
public class UncommonMageFreezeAbilityCard : SpecificCard {

    public UncommonMageFreezeAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }
    
    public override int NumberOfTargets() {
        return 1;
    }
    
    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> frozen = new List<ShadowEraCard>();
        List<ShadowEraCard> allies = GetTargets_EnemyAllies();
        for (int i = 0; i < allies.Count; i++) {
            if (allies[i].frozenCountdown > 0) {
                frozen.Add(allies[i]);
            }
        }
        return frozen;
    }
    
    public override void OnCast() {
        DoEffect("sfx/FreezeMage", targets[0], 2);
        // 99 damage is used as an outright kill.
        targets[0].Damage(99, 1.0f, GameModel.GetHero());
        MoveCastCardToGraveyard();
    }
}
