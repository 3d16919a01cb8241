public class ValnotecPackWeapon:SpecificCard
{
	public ValnotecPackWeapon()
	{
	}


	public override void Init ()
	{
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.cardType = CardTypeEnum.Weapon;
		parent.attackType = AttackTypeEnum.Fangs;
	}
	
	/// <summary>
	/// Each Valnotec ally of the owner gains +1 attack until end of turn.
	/// </summary>
	public override void OnSpecialCase ()
	{
		for (int i=0; i<GameModel.AlliesCount(parent.ownerSide);i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally.cardSubType == CardSubType.Valnotec) { //valnotec
				ally.attackBonusEndTurn++;
				ally.UpdateAttack ();
			}
		}
	}
}
