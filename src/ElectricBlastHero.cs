using UnityEngine;

/// <summary>
/// Hero ability dealing 4 electric damage to every ally on both sides.
/// </summary>
public class ElectricBlastHero : SpecificCard {
	public ElectricBlastHero() {
	}
	
	public override void Init()
	{
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 26;
	}
	
	// "Plasma Blast: [Shadow/Cost 5] 26 Main Loyalty Cardback (As Hero) Deal 4 damage to each unit in play (allies and enemies) with electric typing.
	// Though Plasma blast is called a blast, it is similar in nature to the Blizzard spell in damage caused."
	public override bool CanUseAbility() {
		// Usable whenever any ally is in play, even if only own allies would be hit.
		if (GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0) {
			return true;
		}
		return false;
	}
	
	public override void OnUseAbility() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/PlasmaBlastNishaven", null, 8f);
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			// Each hit has a 6.5 delay to sync with the blast effect.
			GameModel.GetEnemyAlly(i).Damage(4, 6.5f, parent, false, false, AttackTypeEnum.Electric);
		}
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			GameModel.GetAlly(i).Damage(4, 6.5f, parent, false, false, AttackTypeEnum.Electric);
		}
	}
	
	public override int AbilityCost() {
		return 5;
	}


	public override float AI_ActionScore() {
		int score = 0;
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			ShadowEraCard target = GameModel.GetEnemyAlly(i);
			//WEIGHT CARDS BASED ON HEALTH... CAREFUL DEGU CYBORG!
			score += (Mathf.Max(4,target.curHealth) * target.castCost);
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); ++i) {
			ShadowEraCard target = GameModel.GetAlly(i);
			//WEIGHT CARDS BASED ON HEALTH... CAREFUL DEGU CYBORG!
			score -= (Mathf.Max(4,target.curHealth) * target.castCost);
		}
		
		// Example: enemies worth 24 and an own ally worth 12 give 12 over cost 5, 2.4.
		float actionScore = (float)score / AbilityCost();
		
		Debug.Log("Card 005 action score: "+ actionScore);
		return actionScore;
	}


}
