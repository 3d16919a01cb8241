public class GraveyardReviveWeapon:SpecificCard
{
	public GraveyardReviveWeapon()
	{
	}

	public override void Init ()
	{
		parent.castCost = 6;
		parent.attack = 1;
		parent.durability = 3;
		parent.cardType = CardTypeEnum.Weapon;
	}
	
	//move logic to special case since ownerside is not yet defined when OnCast is called
	public override void OnSpecialCase ()
	{
			// The current side is switched to the owner's so the side-dependent calls act for the
			// owner; it is restored at the end.
			int cur = GameModel.CurSide ();
			GameModel.SetCurSide (parent.ownerSide);

			ShadowEraCard revive = null;
			// Searches from the last graveyard index down and takes the first ally found.
			for (int i = GameModel.GraveyardCount()-1;i>=0;i--)
			{
				if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally )
				{
					revive = GameModel.GetGraveyard(i);
					break;
				}
			}		

			//can revive ally to play?
			if (revive != null && revive.CanCast()) {
				GameModel.RemoveGraveyard (revive);

				// Marked as already summoned, so summon triggers that check this flag skip it.
				revive.summonedAlready = true;
				GameModel.AddAlly (revive);
				
				// The revived ally always returns with 1 health.
				revive.SetHealth( 1);

				//revived ally has summoning sickness if ours
				if (cur != revive.ownerSide)
					revive.SetExhausted (false);
				
				revive.UpdateAttack ();
				}
			
			GameModel.SetCurSide (cur);
			
			
	}
}
