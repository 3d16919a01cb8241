using UnityEngine;

/// <summary>
/// Card 72: a common Rogue ability that costs 3. Each of your allies gets stealth and ambush until
/// your next turn, and you draw a card.
/// </summary>
public class RogueAbilityCard72 : SpecificCard
{
    public RogueAbilityCard72 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

	public override bool CanCast () {
		return GameModel.AlliesCount() > 0;
	}

	/// <summary>
	/// Countdowns are only raised from 0, as AmbushHero does, so a longer one is kept.
	/// </summary>
	public override void OnCast () {
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.stealthCountdown == 0)
				ally.stealthCountdown = 1;
			if (ally.ambushCountdown == 0)
				ally.ambushCountdown = 1;
		}
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
}
