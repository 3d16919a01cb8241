using System.Collections.Generic;

/// <summary>
/// Destroys one card attached to any hero, ally or item on either side, and this card takes 99
/// damage too.
/// </summary>
public class TargetedStrikeCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 4;
	}

	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		// Only attachments count as targets; a host that cannot be targeted hides all of its
		// attachments.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		ShadowEraCard check = GameModel.GetHero();
		if (check != null && check.CanBeTargetedBy(parent))
		{
			for (int j = 0; j < check.attachedCards.Count; j++)
			{
				targets.Add(check.attachedCards[j]);
			}
		}

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			check = GameModel.GetAlly(i);
			if (check.CanBeTargetedBy(parent))
			{
				for (int j = 0; j < check.attachedCards.Count; j++)
				{
					targets.Add(check.attachedCards[j]);
				}
			}
		}
		
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			check = GameModel.GetItems(i);
			if (check.CanBeTargetedBy(parent))
			{
				for (int j = 0; j < check.attachedCards.Count; j++)
				{
					targets.Add(check.attachedCards[j]);
				}
			}
		}
		
		check = GameModel.GetEnemyHero();
		if (check != null && check.CanBeTargetedBy(parent))
		{
			for (int j = 0; j < check.attachedCards.Count; j++)
			{
				targets.Add(check.attachedCards[j]);
			}
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			check = GameModel.GetEnemyAlly(i);
			if (check.CanBeTargetedBy(parent))
			{
				for (int j = 0; j < check.attachedCards.Count; j++)
				{
					targets.Add(check.attachedCards[j]);
				}
			}
		}
		
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
		{
			check = GameModel.GetEnemyItem(i);
			if (check.CanBeTargetedBy(parent))
			{
				for (int j = 0; j < check.attachedCards.Count; j++)
				{
					targets.Add(check.attachedCards[j]);
				}
			}
		}

		return targets;
	}

	override public bool CanCast()
	{
		// Needs at least one attachment to target anywhere on the board.
		return GetTargets().Count >= NumberOfTargets(); 
	}
	
	override public void StartTargeting() 
	{
		MoveCardOutOfTheWay();
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	override public void OnCast() 
	{
		UpdateHand();
		targets[0].Damage(99, 1f);
		// Delay 1.1 is set slightly after the target's 1.0, so this card is hit just after its
		// target.
		parent.Damage(99, 1.1f);
	}

	/// <summary>
	/// Ties keep the first target found; an empty list would make targets[0] throw, so CanCast must
	/// hold first.
	/// </summary>
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> targets = GetTargets();
		float bestScore = -999;
		int index = 0;
		for (int i = 0; i < targets.Count; i++)
		{
			if (score(targets[i]) > bestScore)
			{
				index = i;
				bestScore = score(targets[i]);
			}
		}
		return targets[index];
	}
	/// <summary>
	/// Listed cards score ±10 and the rest 0. The "good" list holds curses, freezes, poisons, fires
	/// and webs, which hurt the card they sit on; the "bad" list holds boosts and shields. Sign flips
	/// for the enemy side, the side of the card the attachment sits on: a "good" card on our side
	/// scores +10, on the enemy's -10, so the AI strikes good cards on its own side and bad ones on
	/// the enemy's.
	/// </summary>
	private float score(ShadowEraCard card)
	{
		float sideScore;

		if (card.attachedTo.ownerSide == parent.ownerSide)
		{
			sideScore = 1f;
		}
		else
		{
			sideScore = -1f;
		}
	
		int[] bad = {92,97,133,154};
		int[] good = {67,72,73,75,80,82,83,89,100};
		
		List<int> badList = new List<int>(bad);
		List<int> goodList = new List<int>(good);
		
		float score = 0;
		if (badList.Contains(card.cardNumber))
		{
			score -= 10;
		}
		else if (goodList.Contains(card.cardNumber))
		{
			score += 10;
		}

		score *= sideScore;

		return score;
	}
}
