/// <summary>
/// Heals each of the current side's allies by 2 and draws one card for the current side, then
/// discards itself. CanCast always allows it.
/// </summary>
public class HealAndDraw : SpecificCard
{
	public HealAndDraw() {}

	public override void Init()                 { parent.castCost = 2;}
	public override void OnCast()               
    {

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {

            ShadowEraCard c = GameModel.GetAlly(i);
            c.Heal(2);

        }

        GameModel.Draw(GameModel.CurSide());
        MoveCastCardToGraveyard();

    }
    public override bool CanCast() { return true;}

}
