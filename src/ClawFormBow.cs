/*
 * Sets up a bow weapon with cost 4, attack 1 and durability 4 whose ability, costing 2, turns the
 * card into a claw ally. OnUseAbility takes it out of the items, strips attached cards, sets
 * attack to 3, swaps the front texture if a scene object exists, then re-adds it as an exhausted
 * ally.
 */
using UnityEngine;
public class ClawFormBow:SpecificCard
{
	public ClawFormBow()
	{
	}
	
		public override void Init ()
		{
			parent.cardType = CardTypeEnum.Weapon;
			parent.castCost = 4;
			
			parent.attack = 1;
			parent.durability = 4;
			parent.attackType = AttackTypeEnum.Bow;
		}

		public override float AI_ActionScore ()
		{
			return AI_ActionScoreHeroItem();
		}
	
		public override int AbilityCost ()
		{
				// After the transform cardType is Ally, so the cost drops to 0 and CanUseAbility
				// returns false, making the change one-way.
				if (parent.cardType == CardTypeEnum.Weapon)
				return 2;
				else
				return 0;
		}
		
		public override bool CanUseAbility ()
		{
				if (parent.cardType == CardTypeEnum.Weapon)
				return true;
				else
				return false;					
		}
		
		public override void OnUseAbility ()
		{
			//transform to ally
			parent.cardType = CardTypeEnum.Ally;
			parent.attackType = AttackTypeEnum.Claw;
				GameModel.RemoveItem (parent);
				parent.RemoveAttachCards ();
			parent.baseAttack = 3;
			parent.attack = 3;
			// Clearing the end-of-turn bonus stops weapon-era boosts from carrying into the new
			// ally's attack.
			parent.attackBonusEndTurn = 0;
			
			// Health becomes 5, or only 1 when CanIncreaseMaxHealth refuses the raise.
			if (parent.CanIncreaseMaxHealth ()) {
				parent.maxHealth = 5;

				parent.SetHealth( 5);
			} else {
				parent.maxHealth = 1;

				parent.SetHealth( 1);
			}

			if (parent.gameObject != null) {

					Texture cardFrontTexture =(Texture) GameManager.cardAssetBundle.Load ("se187b");					
					Transform cardFront = parent.gameObject.transform.Find ("Card Front");
					cardFront.renderer.material.mainTexture = cardFrontTexture;
					Transform foil = parent.gameObject.transform.Find ("Foil");
					if (foil) {
							foil.gameObject.active = false;
					}
				parent.cardFlag = CardFlag.Normal;
				
					

			}
		
		parent.SetExhausted(true);
		 parent.summonedAlready = true;
		GameModel.AddAlly (parent);		
		parent.UpdateAttack ();
		}
}
