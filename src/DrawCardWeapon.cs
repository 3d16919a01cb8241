/// <summary>
/// Weapon card with cost 4, attack 1 and durability 4 whose ability, costing 1, draws for its owner
/// while the deck is non-empty and the hand is under its maximum. Once equipped, the AI scores 100
/// if the hand holds under 6 and the deck over 10, else -100.
/// </summary>
public class DrawCardWeapon:SpecificCard
{
	public DrawCardWeapon()
	{
	}

	public override void Init ()
	{

		parent.cardType = CardTypeEnum.Weapon;
				parent.castCost = 4;
				
				parent.attack = 1;
				parent.durability = 4;

	}
	
		public override float AI_ActionScore ()
		{
				if (GameModel.ItemsContains (parent)) {
					if (GameModel.HandCount() < 6 && GameModel.DeckCount () > 10)
						return 100;
					else
						return -100;
				} else {
				
			
					return AI_ActionScoreHeroItem ();
				}
		}
	
		//costs shadow energy
		public override int AbilityCost ()
		{
			return 1;
		}
		
		public override bool CanUseAbility ()
		{
				if (GameModel.DeckCount () > 0 && GameModel.HandCount () < GameModel.MaxHandSize ()) {
						return true;
				} else {
								return false;
				}
		}
		
		public override void OnUseAbility ()
		{
		
				GameModel.Draw (parent.ownerSide);
		}
}
