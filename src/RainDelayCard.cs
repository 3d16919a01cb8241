/// <summary>
/// An item that lasts until its second turn end. During that time CanAttack refuses allies unless
/// their side holds Expansion card number 132. Casting adds it to the items, sets the countdown to
/// 2 and spawns a named particle object, which OnKilled finds and destroys. CanCast refuses while
/// either side holds Expansion card number 151.
/// </summary>
public class RainDelayCard : SpecificCard
{
	int turnCountdown;

	 override public void Init()
	{
		parent.castCost = 2;
	}

	override public bool CanCast()
	{
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			if (GameModel.GetItems(i).cardNumber == 151
				&& GameModel.GetItems(i).cardSet == CardSet.Expansion)
			{
				return false;
			}
		}

		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			if (GameModel.GetEnemyItem(i).cardNumber == 151
				&& GameModel.GetEnemyItem(i).cardSet == CardSet.Expansion)
			{
				return false;
			}
		}

		return true;
	}

	// allies cannot attack unless you have a 132 on your side
	public override bool CanAttack(ShadowEraCard check)
	{
		for (int i = 0; i < GameModel.ItemsCount(check.ownerSide); i++)
		{
			ShadowEraCard card = GameModel.GetItems(check.ownerSide, i);
			if (card.cardNumber == 132
				&& card.cardSet == CardSet.Expansion)
			{
				return true;
			}
		}

		if (check.cardType == CardTypeEnum.Ally)
			return false;

		return true;
	}

	override public void OnKilled()
	{
		UnityEngine.GameObject obj = UnityEngine.GameObject.Find("RainDelay");
		if (obj != null)
			UnityEngine.Object.Destroy(obj);
	}

	override public void OnTurnEnd()
	{
		// Counts 2 after cast, 1 after the first turn end and 0 after the second, which removes
		// the particle and destroys the card.
		turnCountdown--;

		if (turnCountdown == 0)
		{
			OnKilled();
			parent.DestroyCard();
		}
	}

	override public void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		GameModel.AddItem(parent);
		turnCountdown = 2;
		
		BlockInput(1.0f);

		if (parent.gameObject != null)
		{
			UnityEngine.GameObject particle = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("sfx/RainDelay"));
			// OnKilled looks the object up by this exact name through GameObject.Find, so the two
			// strings must match.
			particle.name = "RainDelay";
		}
	}

	override public float AI_ActionScore()
	{
		// The AI casts it only when the enemy has allies and more of them than the AI does;
		// otherwise it scores -100.
		if (GameModel.EnemyAlliesCount() == 0)
			return -100;

		if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())
			return -100;

		return 0f;
	}
}
