/// <summary>
/// The game6_1 is ues to manage game6_1 logic
/// </summary>
public class Game6_1 : BaseMiniGame
{
	public BlockList6_1 blockList;

	void BlockListChanged()
	{
		if(blockList.IsAllRight())
		{
			UnLock();
		}
	}
}
