using UnityEngine;

/// <summary>
/// Card 79: an uncommon Rogue ability that costs 5. Your hero is exhausted, attack and ability
/// both, every enemy ally is disabled for a turn, and you draw a card.
/// </summary>
public class RogueAbilityCard79 : SpecificCard
{
    public RogueAbilityCard79 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }

	public override void OnCast () {
		ShadowEraCard hero = GameModel.GetHero(parent);
		if (hero != null) {
			hero.SetExhausted(true);
			hero.SetAbilityExhausted(true);
		}
		for (int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++) {
			GameModel.GetAlly(1 - parent.ownerSide, i).Disable(1);
		}
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
}
