/// <summary>
/// Reuses the Game12_1 logic with four Game25 ids collected into gameIds.
/// </summary>
public class Game25 : Game12_1
{
	protected override void CollectGameIds ()
	{
		gameIds.Add(GameId.GAME25_STONE1);
		gameIds.Add(GameId.GAME25_STONE2);
		gameIds.Add(GameId.GAME25_STONE3);
		gameIds.Add(GameId.GAME25_EYE);
	}	
}
