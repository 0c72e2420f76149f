/*
 * Stick puzzle that unlocks gameId directly through UserData when every stick's number equals
 * answers. On start each stick takes its cached number if there is one; otherwise it takes the
 * solution for an already unlocked game, or initPos. For an unlocked game stick control is turned
 * off. Disabling the object saves the current numbers to CachePool.data_Game27.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Move stick game
/// </summary>
public class Game27 : BaseObject 
{
	public Stick27[] sticks;
	public int[] answers;
	public int[] initPos;
	public GameId gameId;
	protected override void OnStart()
	{
		base.OnStart();
		OnReturnLastData();
	}
	protected override void OnDisable()
	{
		base.OnDisable();
		
		SaveLastData();
	}
	protected void OnReturnLastData()
	{
		int count = sticks.Length;
		for (int i=0;i<count;i++)
		{
			Stick27 stick = sticks[i];
			stick.changeHandle += CheckUnlock;
			
			if(CachePool.data_Game27!=null)
			{
				
				stick.ChangeNum(CachePool.data_Game27[i]);
			}
			else
			{
				// An unlocked game with no cache shows the solved layout straight away.
				stick.ChangeNum(IsUnlocked?answers[i]:initPos[i]);
			}
			
			stick.ChangeControllState(!IsUnlocked);
		}
	}
	bool IsUnlocked
	{
		get
		{
			return UserData.GameIsUnLock(gameId);
		}
	}
	void CheckUnlock()
	{
		int count = sticks.Length;
		for (int i=0;i<count;i++)
		{
			Stick27 stick = sticks[i];
			if(!stick.CurNum.Equals(answers[i]))
			{
				
				return;
			}
		}
		
		// Matching the answer again after unlocking does nothing.
		if(IsUnlocked)
			return;
		
		UserData.UnlockGame(gameId);
		// Turns off control on every child that handles ChangeControllState, so nothing can move
		// after the puzzle is solved.
		BroadcastMessage("ChangeControllState",false,SendMessageOptions.DontRequireReceiver);
	}
	protected void SaveLastData()
	{
		if(CachePool.data_Game27==null)
		{
			CachePool.data_Game27 = new List<int>();
		}
		else
		{
			CachePool.data_Game27.Clear();
		}
		
		int count = sticks.Length;
		for (int i=0;i<count;i++)
		{
			Stick27 stick = sticks[i];
			CachePool.data_Game27.Insert(i,stick.CurNum);
		}
	}
}
