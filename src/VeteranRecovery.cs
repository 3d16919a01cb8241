/// <summary>
/// Castable only when the graveyard holds at least 3 ally cards. It draws two cards for its owner,
/// raises the caster's hero's max health by 2, heals the hero by 2, then discards itself.
/// </summary>
public class VeteranRecovery : SpecificCard
{
	public VeteranRecovery() {}

	public override void Init()                 { parent.castCost = 4;}
    public override bool CanCast()
    {
        int i = 0;
        for (int j = 0; j < GameModel.GraveyardCount(); j++)
        {
            if (GameModel.GetGraveyard(j).cardType == CardTypeEnum.Ally) { i++; }
        }
        
        // For example, 2 allies and 5 other cards in the graveyard are not enough.
        if (i >= 3) { return true; }
        return false;
    }
	public override void OnCast()               
    {
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
        GameModel.GetHero().maxHealth = GameModel.GetHero().maxHealth + 2;
        GameModel.GetHero().Heal(2);
        MoveCastCardToGraveyard();
    }
}
