/// <summary>
/// Both sides draw three cards, side 0 before side 1 each round; then input is blocked for a second
/// and the card goes to the graveyard.
/// </summary>
public class DrawThreeEachCard : SpecificCard
{
	override public void Init()
	{
		parent.castCost = 2;
	}

	override public void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		for (int i = 0; i < 3; i++)
		{
			GameModel.Draw(0);
			GameModel.Draw(1);	
		}
		
		BlockInput(1.0f);
		
		MoveCastCardToGraveyard();
		

	}
}
