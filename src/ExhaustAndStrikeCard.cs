/*
 * Two-step targeting. GetTargets first offers ready friendly allies, then, once one is chosen,
 * moves the camera to the enemy and offers enemy allies. OnCast exhausts the first target and
 * deals 99 damage to the second, with the first as the source.
 */
using UnityEngine;
using System.Collections.Generic;

//Warlock
//Exhaust a ready ally you control and destroy target enemy ally.
public class ExhaustAndStrikeCard : SpecificCard {
	public ExhaustAndStrikeCard() {
	}

	public override void Init() {
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 2;
	}

	public override bool CanCast() {
		if (GameModel.EnemyAlliesCount () == 0) {
			return false;
		}
		return GetTargets ().Count > 0;
	}
	public override void StartTargeting() {
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}
	public override List<ShadowEraCard> GetTargets() {
		if (targets.Count == 0) {
			List<ShadowEraCard> availableAllies = new List<ShadowEraCard>();
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard card = GameModel.GetAlly(i);
				// An ally qualifies only if this card can target it, it is not exhausted, and its
				// disabled and frozen countdowns are both zero.
				if (card.CanBeTargetedBy(parent) && !card.isExhausted && card.disabledCountdown == 0 && card.frozenCountdown == 0) {
					availableAllies.Add (card);
				}
			}
			return availableAllies;
		}
		MoveCameraToEnemy ();

		return GetTargets_EnemyAllies ();
	}
	
	public override void OnCast() {
		// With only one target chosen, the card goes back to the hand and resources 0 to
		// castCost-1 are reset with SetCard(0, current side) instead of resolving.
		if (targets.Count == 1) {
			GameModel.AddHand(parent);
			targets.Clear();

			for (int i = 0; i < parent.castCost; i++) {
				GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
			}
			return;
		}
		targets[0].SetExhausted(true);
		targets[1].Damage(99, .1f, targets[0]);
		MoveCastCardToGraveyard ();
	}
}
