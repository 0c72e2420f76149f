/// <summary>
/// Unlocks once every element's Index equals the answer at the same position; the check runs when a
/// drag finishes and returns at the first mismatch.
/// </summary>
public class Game20_2:BaseMiniGame
{
	public Element20_2[] elements = null;
	public int[] answers;
	
	void DragFinished()
	{
		int count = elements.Length;
		for(int i=0;i<count;i++)
		{
			Element20_2 ele = elements[i];
			if(!ele.Index.Equals(answers[i]))
			{
				return;
			}
		}

		UnLock();
	}
}
