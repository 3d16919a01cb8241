using UnityEngine;

/// <summary>
/// Card 81: a common Valnotec ability that costs 2. You draw a card, and the card stays in play
/// until the start of your fourth turn after the cast; meanwhile your hero cannot use stealth.
/// </summary>
public class ValnotecAbilityCard81 : SpecificCard
{
	private int turns = 0;

    public ValnotecAbilityCard81 () {
    }

	public override void Init () {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

	public override void OnCast () {
		turns = 0;
		GameModel.Draw(parent.ownerSide);
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart () {
		turns++;
		if (turns > 3)
			parent.DestroyCard();
	}

	public override bool CheckCanUseStealth (ShadowEraCard check) {
		return check != GameModel.GetHero(parent);
	}
}
