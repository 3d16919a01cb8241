/*
 * Armor whose cast gives each side's first resource, if there is one, 99 damage with a fireball
 * effect, and then draws its owner a card.
 */
using UnityEngine;

public class FireballArmorCard : SpecificCard
{
	bool inPlay;
	
	override public void Init()
	{
		parent.cardType = CardTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 1;
	}
	
	override public float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
	
	override public void OnCast()
	{
		// Once inPlay is set, any later OnCast on this instance returns before base.OnCast, so the
		// resource damage and the draw happen only once.
		if (inPlay)
			return;
		
		base.OnCast();
		
		inPlay = true;
		
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		// destroy an enemy resource
		if (GameModel.EnemyResourcesCount() > 0)
		{
			DoEffect("sfx/Fireball", GameModel.GetEnemyResource(0), 3f);
			GameModel.GetEnemyResource(0).Damage(99, 3.0f);
		}

		// destroy one of your resources
		if (GameModel.ResourcesCount() > 0)
		{
			DoEffect("sfx/Fireball", GameModel.GetResource(0), 3f);
			GameModel.GetResource(0).Damage(99, 3.0f);
		}
		
		// draw a card
		GameModel.Draw(parent.ownerSide);
	}
}
