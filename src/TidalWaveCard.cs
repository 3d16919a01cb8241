/*
 * Deals 99 damage to each ally on both sides, with the current hero as the source, while a
 * board-wide effect plays. CanCast needs at least one ally on either side.
 */
using UnityEngine;

// Tidal Wave
// Destroy all allies on both sides
public class TidalWaveCard : SpecificCard {
	public TidalWaveCard () {
	}
	public override void Init()
	{
		parent.castCost = 5;
	}
	
	public override void OnCast() {
		MoveCardOutOfTheWay ();
		
		DoEffect ("sfx/TidalWavePriest", null, 8.0f);
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			GameModel.GetAlly(i).Damage (99, 5.5f, GameModel.GetHero());
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			GameModel.GetEnemyAlly(i).Damage (99, 5.5f, GameModel.GetHero());
		}
		
		
		MoveCastCardToGraveyard();
	}
	public override bool CanCast() {
		if (GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0) {
			return true;
		}
		return false;
	}

}
