/*
 * Unlocks when blockList.IsRight accepts answers after any change to the block list. Block states
 * are saved from the list's Blocks and restored in awake by replacing blockList.states.
 */
using System.Collections.Generic;
/// <summary>
/// 机甲12区 按钮游戏
/// </summary>
public class Game9_1 : BaseMiniGame 
{
	public BlockList9_1 blockList;
	public bool[] answers;
	protected override void SaveLastData()
	{
		base.SaveLastData ();
		SaveStates(ref CachePool.data_Game9_1);
	}
	protected override void OnReturnDataByAwake()
	{
		base.OnReturnDataByAwake();
		SetStates(CachePool.data_Game9_1);
	}

	/// <summary>
	/// data is passed by ref so that a null cache field gets replaced with the new list.
	/// </summary>
	protected void SaveStates(ref List<bool> data)
	{
		if(data == null)
		{
			data = new List<bool>();
		}
		data.Clear();
		
		int count = blockList.Blocks.Count;
		for (int i=0;i<count;i++)
		{
			data.Insert(i,blockList.Blocks[i].IsTurnOn);
		}
	}
	protected void SetStates(List<bool> data)
	{
		if(data!=null)
		{
			blockList.states = data.ToArray();
		}
	}
	void BlockListChanged()
	{
		if(blockList.IsRight(answers))
		{
			UnLock();
		}
	}
}
