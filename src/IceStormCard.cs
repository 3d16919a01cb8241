/*
 * Deals 2 ice damage to each enemy ally, with the current hero as the source. The effect position
 * it plays depends on whether the current side is 0. CanCast needs at least one enemy ally.
 */
using UnityEngine;

//Ice Storm
//Deal 2 damage to all enemy allies
public class IceStormCard : SpecificCard {
	public IceStormCard() {
	}

	public override void Init() {
		parent.castCost = 3;
	}

	public override void OnCast() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveCardOutOfTheWay ();
		if (GameModel.CurSide() == 0) {
			DoEffect("sfx/IceStormPriest-PositionEnemy", null, 7.0f);
		}
		else {
			DoEffect("sfx/IceStormPriest-PositionPlayer", null, 7.0f);
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard target = GameModel.GetEnemyAlly(i);
			target.Damage (2, 5.0f, GameModel.GetHero(), false, false, AttackTypeEnum.Ice);

		}
		MoveCastCardToGraveyard ();
	
	}
	public override bool CanCast() {
		if (GameModel.EnemyAlliesCount() > 0) {
			return true;
		}
		return false;
	}
}
