/// <summary>
/// An item that gives each of its owner's allies +2 attack but caps their health at 1. On cast, and
/// on each later friendly summon, an ally with more than 1 health gets maxHealth 1 and takes damage
/// equal to curHealth - 1. The dying flag is set in OnKilled before the attacks are recomputed,
/// which removes the bonus. OnKilled also restores each ally's maxHealth to baseHealth. Only one
/// copy, with card number 128 in the Crystals set, may be in play. The AI always scores it 30.
/// </summary>
public class PowerShardItem : SpecificCard
{
    bool dying;
	public PowerShardItem() {}

	public override void Init()                 { parent.castCost = 3; parent.isItemCard =true;}
	public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++ )
        {
            if (GameModel.GetItems(i).cardNumber == 128 && GameModel.GetItems(i).cardSet == CardSet.Crystals) { return false; }
        }

        return true;
    }
	public override void OnCast()       
    {
        // Cleared on cast, so a reused instance grants the bonus again.
        dying = false;
        GameModel.AddItem(parent);
        DoEffect("sfx/ShardofPower", null, 2);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            c.UpdateAttack();

            // For example, an ally at 4 health gets maxHealth 1 and takes 3 damage, leaving 1; an
            // ally already at 1 is left alone.
            if (c.curHealth > 1)
            {
                c.maxHealth = 1;
                c.Damage(c.curHealth - 1, 0, GameModel.GetHero(parent), false, true);

            }
        }
    }
	public override void OnSummoned(ShadowEraCard card)       
    {
        // Cards already at 0 health are skipped entirely.
        if (card.ownerSide == parent.ownerSide && card.curHealth > 0)
        {
            card.UpdateAttack();

            if (card.curHealth > 1)
            {
                card.maxHealth = 1;
                card.Damage(card.curHealth - 1, 0, GameModel.GetHero(parent), false, true);
            }
        }


    }
  
    public override void OnKilled()               
    {
        dying = true;
        // The current side is switched to the owner so that the ally loop covers the owner's
        // allies; the old side is restored afterwards.
        int old = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ShadowEraCard c = GameModel.GetAlly(i);
            c.UpdateAttack();
            c.maxHealth = c.baseHealth;
        }

        GameModel.SetCurSide(old);

    }
    public override void ChangeControl(ShadowEraCard card)
    {
        card.UpdateAttack();
    }
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (card.cardType != CardTypeEnum.Ally) { return 0; }
        if (card.ownerSide != parent.ownerSide) { return 0; }
        // An ally at 0 health gets no bonus, and neither does any ally once dying is set.
        if (card.curHealth == 0) { return 0; }
        if (dying) { return 0; }

        return 2;
    }
    public override float AI_ActionScore() { return 30; }
}
