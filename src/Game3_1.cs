/// <summary>
/// 关于奥罗拉游戏
/// </summary>
public class Game3_1 : BaseMiniGame
{
	public LoopActive[] flowers;
	/// <summary>
	/// Each answer is one-based per flower; CheckAnswer subtracts one to compare it with the
	/// zero-based curIndex, so "4" means index 3.
	/// </summary>
	private string answer = "1,4,2,3";
	/// <summary>
	/// LoopActive children send this message upwards after each click-driven change.
	/// </summary>
	void OnActiveChanged()
	{
		CheckAnswer();
	}
	protected override void OnReturnLastData()
	{
		base.OnReturnLastData();
		if(CachePool.data_Game3_1!=null)
		{
			int count = flowers.Length;

			for (int i=0;i<count;i++)
			{
				LoopActive flower = flowers[i];

				// Setting Index restores the visible object without playing the sound or sending
				// the change message.
				flower.Index = CachePool.data_Game3_1[i];
			}
		}
	}
	protected override void SaveLastData()
	{
		base.SaveLastData();
		if(CachePool.data_Game3_1==null)
		{
			CachePool.data_Game3_1 = new System.Collections.Generic.List<int>();
		}
		else
		{
			CachePool.data_Game3_1.Clear();
		}		

		int count = flowers.Length;
		for (int i=0;i<count;i++)
		{
			LoopActive flower = flowers[i];
			
			CachePool.data_Game3_1.Insert(i, flower.Index);
		}
	}
	void CheckAnswer()
	{
		bool isRight = true;
		// The answer string is split again on every check.
		string[] results = this.answer.Split(new string[]{","},System.StringSplitOptions.RemoveEmptyEntries);
		
		int count = flowers.Length;
		
		for (int i=0;i<count;i++)
		{
			int answer = int.Parse(results[i])-1;
			
			LoopActive flower = flowers[i];
			
			if(flower.curIndex!=answer)
			{
				isRight = false;
				break;
			}
		}
		
		if(isRight)
		{
			UnLock();
			
			for (int i=0;i<count;i++)
			{
				LoopActive flower = flowers[i];
				// After the puzzle is solved, clicks no longer advance any flower.
				flower.canClick = false;
			}
		}
	}
}
