using UnityEngine;

/// <summary>
/// Card 85: an uncommon Valnotec ability costing 3 that gives each of your allies +1 attack until
/// the end of the turn.
/// </summary>
public class UncommonValnotecAbilityCard85 : SpecificCard
{

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
      }

	public override void OnCast() {
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			ally.attackBonusEndTurn++;
			ally.UpdateAttack();
		}
		MoveCastCardToGraveyard();
	}
}
