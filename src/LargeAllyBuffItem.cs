/*
 * Item that gives each of its owner's allies with cast cost 5 or more +1 attack and +1 max health,
 * and takes both back when the item is destroyed. OnCast, OnSummoned and OnDestroyed change health
 * directly. The attack bonus comes from GetAttackValueChange, which the dying flag switches off
 * before the destroy loop recomputes attack. Its free ability destroys an enemy item that is card
 * 116 of the Expansion set.
 */
using System.Collections.Generic;

public class LargeAllyBuffItem : SpecificCard {
	/// <summary>
	/// Set while the item is being destroyed, so that attack recalculation drops the bonus; OnCast
	/// clears it again.
	/// </summary>
	bool dying = false;
	
	public LargeAllyBuffItem() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 3;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem(107, CardSet.Expansion);
	}

	public override void OnCast() {
        GameModel.AddItem(parent);  
        
		dying = false;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);

			if (card.castCost >= 5) {
				card.maxHealth +=1;
				card.Heal(1);
				card.UpdateAttack();
			}
		}
    }

	public override void OnSummoned(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) { return; }

		if (card.cardType != CardTypeEnum.Ally) { return; }

		if (card.castCost < 5) { return; }
		
		card.maxHealth +=1;
		card.Heal(1);
		card.UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) { return 0; }

		if (card.cardType != CardTypeEnum.Ally) { return 0; }

		if (card.castCost < 5) { return 0; }

		if (dying) { return 0; }

	    return 1;
	}

	public override void OnDestroyed(ShadowEraCard card) {
		if (card != parent) { return; }
		
		// Must be set before the loop, because each UpdateAttack call there reads
		// GetAttackValueChange. For example, an ally with 3 attack shows 4 while the item stands
		// and 3 after this loop.
		dying = true;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard c = GameModel.GetAlly(parent.ownerSide, i);

			if (c.castCost >= 5) {
				c.maxHealth -= 1;
				c.Damage(1, 0.0f, null, false, true);	//fixed loss of health
				c.UpdateAttack();
			}
		}
	}












	public override int AbilityCost() {
		return 0;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets() { return 1; }

	public override List<ShadowEraCard> GetAbilityTargets() {
        List<ShadowEraCard> t = new List<ShadowEraCard>();

		for (int i=0; i<GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard c = GameModel.GetEnemyItem(i);

			if (c.cardNumber == 116 && c.cardSet == CardSet.Expansion) {
				t.Add(c);
			}
		}

		return t;
  	}

	public override void OnUseAbility() {

		targets[0].Damage(99);
	}

}
