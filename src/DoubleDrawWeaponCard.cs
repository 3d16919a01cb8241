/*
 * A weapon triggered when its own hero deals attack damage. It moves a card twice: first with the
 * current side set to 0, then with side 1. Each time, the last card of the enemy deck moves into
 * the current side's hand and changes owner. A full hand blocks the move, and an empty enemy deck
 * instead deals 1 damage to that side's enemy hero. The caller's current side is restored at the
 * end.
 */
using UnityEngine;

public class DoubleDrawWeaponCard : SpecificCard
{
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 3;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}

	override public void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.GetHero(parent) != attacker)
			return;

		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(0);
		
		//first deckcard
		bool canMove = true;
		// A hand counts as full when it equals MaxHandSize. The empty-deck check still runs
		// afterwards, so an empty deck deals its 1 damage even when the hand is full.
		if (GameModel.HandCount() == GameModel.MaxHandSize())
		{
			canMove = false;
		}
		if (GameModel.EnemyDeckCount() == 0)
		{
			GameModel.doingAttackAnimation = false;
			GameModel.GetEnemyHero().Damage(1);
			GameModel.doingAttackAnimation = true;
			canMove = false;
		}
		
		if (canMove)
		{
			int k = GameModel.EnemyDeckCount()-1;
			ShadowEraCard drawn = GameModel.GetEnemyDeck(k);
			GameModel.RemoveDeck(drawn);
			// Flips 0 and 1, so a side-1 card now belongs to side 0, the side whose hand receives
			// it.
			drawn.ownerSide = 1-drawn.ownerSide;
			GameModel.AddHand(drawn);
			if (drawn.gameObject != null)
			{
				// Cards landing on side 1 are rotated unless the player is observing a multiplayer
				// match, and every moved card is raised 2 units on y.
				if (drawn.ownerSide == 1 && !GameManager.mpIsObserving)
				{
					sTween.rotateBy(drawn.gameObject, 0.5f, 0.0f,0,0,-0.5f);
				}
				UnityEngine.Vector3 tmp = drawn.gameObject.transform.position;
				tmp.y += 2.0f;
				drawn.gameObject.transform.position = tmp;
			}
		}
		
		GameModel.SetCurSide(1);
		
		canMove = true;
		if (GameModel.HandCount() == GameModel.MaxHandSize())
		{
			canMove = false;
		}
		if (GameModel.EnemyDeckCount() == 0)
		{
			GameModel.doingAttackAnimation = false;
			GameModel.GetEnemyHero().Damage(1);
			GameModel.doingAttackAnimation = true;
			canMove = false;
		}
		
		if (canMove)
		{
			int k = GameModel.EnemyDeckCount()-1;
			ShadowEraCard drawn = GameModel.GetEnemyDeck(k);
			GameModel.RemoveDeck(drawn);
			drawn.ownerSide = 1-drawn.ownerSide;
			GameModel.AddHand(drawn);
			if (drawn.gameObject != null)
			{
				if (drawn.ownerSide == 1 && !GameManager.mpIsObserving)
				{
					sTween.rotateBy(drawn.gameObject, 0.5f, 0.0f,0,0,-0.5f);
				}
				UnityEngine.Vector3 tmp = drawn.gameObject.transform.position;
				tmp.y += 2.0f;
				drawn.gameObject.transform.position = tmp;
			}
		}
		
		GameModel.SetCurSide(curSide);
	}
}
