using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Common Mage fire ability, card 43 in the tests, cast cost 4. Up to 2 different enemies: the
/// first takes 3 fire damage and is set on fire, the second takes 1 fire damage.
/// </summary>
public class CommonMageFireAbilityCard : SpecificCard {

    public CommonMageFireAbilityCard() {
    }
    
    public override void Init()  {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }
    
    public override int NumberOfTargets() {
        return 2;
    }
    
    public override bool CanCast() {
        return GetTargets().Count > 0;
    }
    
    public override List<ShadowEraCard> GetTargets() {
        return GetTargets_DifferentEnemies();
    }
    
    public override void OnCast() {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        for (int i = 0; i < targets.Count; i++) {
            DoEffect("sfx/FlameMage", targets[i], 3);
            if (i == 0) {
                targets[i].Damage(3, 1.5f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
                targets[i].SetOnFire(GameModel.GetHero());
            } else {
                targets[i].Damage(1, 1.5f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
            }
        }
        // Cleared so a later cast does not reuse these targets.
        targets.Clear();
        MoveCastCardToGraveyard();
    }
}
