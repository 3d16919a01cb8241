using UnityEngine;

/// <summary>
/// Card 71: a common Rogue ally with cost 3, attack 3 and health 2. It gains stealth when an ally
/// enters play while the opposing side has three or more allies, and its owner draws a card when
/// it is brought to 0 health.
/// </summary>
public class RogueAllyCard71 : SpecificCard
{
    public RogueAllyCard71 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 2;
    }

	public override void OnSummoned (ShadowEraCard card) {
		if (GameModel.AlliesCount(1 - parent.ownerSide) >= 3 && parent.stealthCountdown == 0) {
			parent.stealthCountdown = 1;
		}
	}

	/// <summary>
	/// Health is already lowered when OnDamage runs, so a lethal hit is one that leaves 0.
	/// </summary>
	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard == parent && di.damage > 0 && parent.curHealth <= 0) {
			GameModel.Draw(parent.ownerSide);
		}
	}
}
