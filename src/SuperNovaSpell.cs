/*
 * Spell dealing 5 fire damage, credited to the caster's hero, to both heroes and every ally on
 * both sides, then moving itself to the graveyard. AI_ActionScore weighs the losses on each side
 * and divides the result by the cast cost.
 */
using UnityEngine;
public class SuperNovaSpell:SpecificCard
{
    public SuperNovaSpell()
    {
    }

    public override void Init()
    {
        parent.castCost = 5;
    }

    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        DoEffect("sfx/SuperNovaMage",null, 12);

        GameModel.GetHero().Damage(5, 10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
        GameModel.GetEnemyHero().Damage(5,10, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
        for (int i=0;i<GameModel.AlliesCount();i++)
            GameModel.GetAlly(i).Damage(5,10,GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
        for (int i=0;i<GameModel.EnemyAlliesCount();i++)
            GameModel.GetEnemyAlly(i).Damage(5,10,GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
        MoveCastCardToGraveyard();
    }

	public override float AI_ActionScore()
	{
		int damageValue=0;
		
		ShadowEraCard bestCard;
		for (int i=0;i<GameModel.EnemyAlliesCount();i++)
		{
			bestCard=GameModel.GetEnemyAlly(i);
			// Each ally counts max(4, health) times its cost, e.g. health 2 and cost 3 gives 12,
			// health 6 and cost 5 gives 30.
			damageValue+=Mathf.Max(4,bestCard.curHealth)*bestCard.castCost;
		}
		
		for (int i=0;i<GameModel.AlliesCount();i++)
		{
			bestCard=GameModel.GetAlly(i);
			damageValue-=Mathf.Max(4,bestCard.curHealth)*bestCard.castCost;
			if (bestCard.CanAttack())
			{
				damageValue-=100;
			}
		}

		bestCard=GameModel.GetEnemyHero();
		if (bestCard.curHealth<=5)
		{
			damageValue+=100;
		}
		
		bestCard=GameModel.GetHero();
		if (bestCard.curHealth<=5)
		{
			damageValue-=200;
		}
		
		// With cast cost 5, a net value of 50 becomes a score of 10.
		float result=(float)damageValue/(float)parent.castCost;
		
		return result;
	}
}
