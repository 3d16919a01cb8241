using UnityEngine;

/// <summary>
/// Card 75: an uncommon Rogue item, typed as an Ability with isItemCard set to true. Its ability
/// gives your hero stealth until your next turn, and the item is destroyed when your hero takes
/// damage.
/// </summary>
public class RogueItemCard75 : SpecificCard
{
    public RogueItemCard75 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.isItemCard = true;
        parent.castCost = 3;
    }

	public override void OnCast () {
		GameModel.AddItem(parent);
	}

	public override int AbilityCost () {
		return 1;
	}

	public override bool CanUseAbility () {
		return GameModel.GetHero(parent) != null && GameModel.GetHero(parent).stealthCountdown == 0;
	}

	public override void OnUseAbility () {
		GameModel.GetHero(parent).stealthCountdown = 1;
	}

	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di) {
		if (damagedCard == GameModel.GetHero(parent) && di.damage > 0) {
			parent.DestroyCard();
		}
	}
}
