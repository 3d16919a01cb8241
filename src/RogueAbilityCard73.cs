using UnityEngine;

/// <summary>
/// Card 73: a common Rogue ability that costs 4. You draw a card.
/// </summary>
public class RogueAbilityCard73 : SpecificCard
{
    public RogueAbilityCard73 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

	public override void OnCast () {
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
}
