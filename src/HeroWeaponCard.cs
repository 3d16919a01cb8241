using UnityEngine;

//Inferno sword
//While in your item row, this card cannot be blocked by the opponent
public class HeroWeaponCard : SpecificCard {
	public HeroWeaponCard () {
	}

	
	// Use this for initialization
	public override void Init() {
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		// A weapon with attack 1 and durability 4.
		parent.durability = 4;
		parent.isItemCard = true;
	}

	public override float AI_ActionScore(){
		return AI_ActionScoreHeroItem();
	}

	/// <summary>
	/// Returning false means the opponent can never block this weapon.
	/// </summary>
	public override bool CanOpponentDefend(ShadowEraCard obj) {
		return false;
	}
}
