using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Uncommon Mage control ability, card 45 in the tests, cast cost 5. It attaches to target enemy
/// ally and takes control of it; the ally changes sides exhausted. At the start of each of the
/// controller's turns the controller's hero loses 1 shadow energy; when the hero has none left to
/// lose, the ally goes back to the side it was taken from and this card leaves play.
/// </summary>
public class UncommonMageControlAbilityCard : SpecificCard {

    private int oldSide;

    public UncommonMageControlAbilityCard() {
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
        return GetTargets_EnemyAllies();
    }
    
    public override void OnCast() {
        ShadowEraCard target = targets[0];
        parent.attachedTo = target;
        target.AttachCard(parent);
        oldSide = target.ownerSide;
        MoveAlly(target, parent.ownerSide);
    }
    
    /// <summary>
    /// AddAlly puts the ally on its new side's board exhausted.
    /// </summary>
    private void MoveAlly(ShadowEraCard ally, int side) {
        GameModel.RemoveAlly(ally);
        ally.ownerSide = side;
        GameModel.AddAlly(ally);
        ally.ChangeControl(ally);
        ally.UpdateAttack();
    }
    
    public override void OnTurnStart() {
        ShadowEraCard hero = GameModel.GetHero(parent);
        if (hero != null && hero.shadowEnergy > 0) {
            hero.SetShadowEnergy(hero.shadowEnergy - 1);
            return;
        }
        ShadowEraCard ally = parent.attachedTo;
        MoveAlly(ally, oldSide);
        ally.RemoveAttachedCard(parent);
    }
}
