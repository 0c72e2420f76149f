/*
 * Row of toggle blocks that unlocks when each block's on state equals answers at the same index.
 * Saved states are applied during awake, and each block click rechecks the whole row.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 机甲12区 按钮游戏
/// </summary>
public class Game7_3 : BaseMiniGame 
{
	public Block9_1[] blocks;
	public bool[] answers;
	protected override void OnReturnDataByAwake()
	{
		base.OnReturnDataByAwake();

		if(CachePool.data_Game7_3!=null)
		{
			int count = blocks.Length;
			for (int i=0;i<count;i++)
			{
				// Saved states are assigned by index to turnOnAtStart; with no cache, the
				// inspector values remain.
				blocks[i].turnOnAtStart = CachePool.data_Game7_3[i];
			}
		}
	}
	protected override void SaveLastData()
	{
		base.SaveLastData();
		if(CachePool.data_Game7_3==null)
		{
			CachePool.data_Game7_3 = new List<bool>();
		}
		CachePool.data_Game7_3.Clear();
		
		int count = blocks.Length;
		for (int i=0;i<count;i++)
		{
			CachePool.data_Game7_3.Insert(i,blocks[i].IsTurnOn);
		}
	}
	void OnBlockClick(int index)
	{
		int count = blocks.Length;
		for (int i=0;i<count;i++)
		{
			if(blocks[i].IsTurnOn!=answers[i])
				return;
		}
		UnLock();
	}
}
