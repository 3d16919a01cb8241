/*
 * Attaches to the enemy hero or an enemy ally that the player's hero can target. It stops the host
 * from attacking or defending unless the host is immune to enemy attachments, and it removes
 * itself after two turn starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class DelayedKillAttachment : SpecificCard {
	/// <summary>
	/// Turn starts counted since the last cast; OnCast resets it so a new cast starts from zero.
	/// </summary>
	int turnCounter = 0;
	
	public DelayedKillAttachment() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override int NumberOfTargets() { return 1; }

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> attachTargets = new List<ShadowEraCard>();

		if (GameModel.GetEnemyHero() != null) {
			if (GameModel.GetEnemyHero().CanBeTargetedBy(GameModel.GetHero())) {
				attachTargets.Add(GameModel.GetEnemyHero());
			}
		}

		for (int i=0; i<GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);

			if (ally.CanBeTargetedBy(GameModel.GetHero())) {
				attachTargets.Add(ally);
			}
		}

		return attachTargets;
  	}

	public override bool CanCast() {
        return GetTargets().Count > 0;
	}

	public override void StartTargeting() {		
	    MoveCardOutOfTheWay();
		MoveCameraToEnemy();
	}

	public override void  OnCast() {
        targets[0].AttachCard(parent);
		turnCounter = 0;
	}

	public override bool CanAttack(ShadowEraCard check) {
        if (check != parent.attachedTo) { 
			return true; 
			}

		if (GameModel.CheckImmuneToEnemyAttachments(check)) {
			return true;
			}

		return false;
    }

    /// <summary>
    /// Takes no card argument and answers for the host only.
    /// </summary>
    public override bool CanDefend() {
		if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
			return true;
			}

		return false;
    }

	public override void OnTurnStart() {
		turnCounter++;
		// The counter reaches 2 on the second turn start after casting, when the card destroys
		// itself and the host's restrictions end with it.
		if (turnCounter == 2) {
			parent.Damage(99);
		}
	}

}
