/*
 * Reads a row of number blocks and reacts when their digits form a known code. Before the game is
 * unlocked, only answers counts, and it unlocks the game. Afterwards the same input checks three
 * special codes and then answers, in priority order. The matching code is recorded in
 * CachePool.data_26_1_type before BeUnlock, and an achievement trigger is set for two of the
 * codes. Block values are saved to and restored from CachePool.data_Game26_1 by index.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Phone call unlock
/// </summary>
public class Game26_1 : BaseMiniGame 
{
	public Block26_1[] blocks;
	public int[] answers;
	public int[] xiaojieCodes;
	public int[] lionCodes;
	public int[] ticketCodes;
	public AchievementId xiaojieAchId;
	public AchievementId lionAchId;
	public UnlockAchievementTrigger unlockAchieve;

	protected override void OnReturnLastData()
	{
		base.OnReturnLastData();
		int count = blocks.Length;
		for (int i=0;i<count;i++)
		{
			Block26_1 block = blocks[i];
			// The change handler is attached before the value is set; with no saved data, every
			// block starts at 0.
			block.changeHandle += CheckUnlock;
			if(CachePool.data_Game26_1!=null)
			{
				block.ChangeNum(CachePool.data_Game26_1[i]);
			}
			else
			{
				block.ChangeNum(0);
			}
		}
	}
	void CheckUnlock()
	{
		if(!UserData.GameIsUnLock(gameId))
		{
			if(CheckIsRight(answers))
			{
				CachePool.data_26_1_type = 0;
				UnLock();
			}
		}
		else
		{
			if(CheckIsRight(xiaojieCodes))
			{
				CachePool.data_26_1_type = 1;
				// The achievement id is assigned before TurnOn, so the trigger runs with the id
				// that belongs to this code.
				unlockAchieve.achieveId = xiaojieAchId;
				unlockAchieve.TurnOn();
				BeUnlock();
			}
			else if(CheckIsRight(lionCodes))
			{
				CachePool.data_26_1_type = 2;
				unlockAchieve.achieveId = lionAchId;
				unlockAchieve.TurnOn();
				BeUnlock();
			}
			else if(CheckIsRight(ticketCodes))
			{
				//票
				CachePool.data_26_1_type = 3;
				BeUnlock();
			}
			else if(CheckIsRight(answers))
			{
				//普通
				CachePool.data_26_1_type = 0;
				BeUnlock();
			}
		}
	}
	/// <summary>
	/// Context-menu shortcut that forces the type 3 result without entering any code.
	/// </summary>
	[ContextMenu("TestTicketCode")]
	public void TestTicketCode()
	{
		CachePool.data_26_1_type=3;
		BeUnlock();
	}
	bool CheckIsRight(int[] check)
	{
		// Only blocks.Length entries are compared, so each code array needs at least that many
		// values.
		int count = blocks.Length;
		for (int i=0;i<count;i++)
		{
			Block26_1 block = blocks[i];
			if(!block.CurNum.Equals(check[i]))
			{
				return false;
			}
		}
		
		return true;
	}
	protected override void SaveLastData()
	{
		base.SaveLastData ();
		if(CachePool.data_Game26_1==null)
		{
			CachePool.data_Game26_1 = new System.Collections.Generic.List<int>();
		}
		else
		{
			// The list is refilled in block order, which matches the by-index read on restore.
			CachePool.data_Game26_1.Clear();
		}
		
		int count = blocks.Length;
		for (int i=0;i<count;i++)
		{
			Block26_1 block = blocks[i];
			CachePool.data_Game26_1.Insert(i,block.CurNum);
		}
	}
}
