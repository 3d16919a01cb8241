/// <summary>
/// Calls SetCard(0, owner) on each of the caster's resources, discards itself, and re-enters the
/// action game state. The AI scores 100 only when more than 3 resources are spent and some hand
/// card costs less than the resource count but more than the available mana. For example, 6
/// resources and 2 mana leave 4 spent, and a 5-cost card then scores 100.
/// </summary>
public class ResourceReset : SpecificCard
{
	public ResourceReset() {}

	public override void Init()                 { parent.castCost = 3;}
	public override bool CanCast()              { return true;}
	public override void OnCast()               
    {
        for (int i = 0; i < GameModel.ResourcesCount(); i++ )
        {
            GameModel.GetResource(i).SetCard(0,parent.ownerSide);
        }
        MoveCastCardToGraveyard();
        GameModel.GameStateActivate(GameModel.GameStateType.action);

    }
    public override float AI_ActionScore()
    {
        int max = GameModel.ResourcesCount();
        
        if (max - GameModel.availableMana <= 3) { return -100; }

        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            int cost = GameModel.GetHand(i).castCost;
            if (cost < max && cost > GameModel.availableMana) { return 100; }
        }
        return -100;
    }
}
