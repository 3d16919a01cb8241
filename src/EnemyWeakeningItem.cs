/*
 * Item that, while in play, keeps opposing allies one point lower in both max and current health
 * and gives the point back when it is destroyed. OnCast weakens allies already on the board and
 * OnSummoned weakens later arrivals on the other side. Both record the card in weakened, so
 * OnDestroyed restores only those cards that are still on the board. Its ability costs 2 and
 * destroys the item.
 */
using System.Collections.Generic;

public class EnemyWeakeningItem : SpecificCard {
	/// <summary>
	/// Cards this item has lowered; it is cleared on each cast.
	/// </summary>
	private List<ShadowEraCard> weakened = new List<ShadowEraCard>();
		
	public EnemyWeakeningItem() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.isItemCard = true;
		parent.castCost = 3;
		parent.usableByAnyone = true;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem(112, CardSet.Expansion);
	}

	public override void OnCast() {
        GameModel.AddItem(parent);  
        
		weakened.Clear();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard c = GameModel.GetEnemyAlly(i);

			// Allies at 1 health are skipped, so the lost point cannot bring them to zero.
			if (c.curHealth >= 2) {
				c.maxHealth -= 1;
				weakened.Add(c);
				c.Damage(1, 0.0f, null, false, true);	//fixed loss of health
			}
		}
    }

	public override void OnSummoned(ShadowEraCard card) {
		if (card.ownerSide == parent.ownerSide) { return; }

		if (card.curHealth <= 1) { return; }
		
		card.maxHealth -= 1;
		weakened.Add(card);
		card.Damage(1, 0.0f, null, false, true);	//fixed loss of health
	}

	public override void OnDestroyed(ShadowEraCard card) {
		if (card != parent) { return; }

		// On destruction the opposing side's allies that this item weakened get +1 back.
		for (int i = 0; i < GameModel.AlliesCount(1-parent.ownerSide); i++) {
			ShadowEraCard c = GameModel.GetAlly(1-parent.ownerSide, i);

			if (weakened.Contains(c)) {
				c.maxHealth +=1;
				c.Heal(1);
			}
		}		
	}

	public override int AbilityCost() {
		return 2;
	}

	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnUseAbility() {

		parent.Damage(99);
	}
}
