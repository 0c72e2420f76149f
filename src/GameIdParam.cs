/*
 * Inspector-editable gate on two game ids. AllowByGameId returns true only when unlockGameId is
 * unlocked and untilGameId is still locked. Setting either id to GAME_NONE turns off that id's
 * check.
 */
using UnityEngine;

/// <summary>
/// 游戏id参数控制
/// </summary>
[System.Serializable]
public class GameIdParam
{
	/// <summary>
	/// 游戏id解锁后可执行
	/// </summary>
	[Tooltip ("游戏id解锁后可执行")]
	public GameId unlockGameId;
	
	/// <summary>
	/// 游戏id解锁后不可执行
	/// </summary>
	[Tooltip ("游戏id解锁后不可执行")]
	public GameId untilGameId;

	public bool AllowByGameId ()
	{
		if (!unlockGameId.Equals (GameId.GAME_NONE))
		{
			if (!UserData.GameIsUnLock (unlockGameId))
			{
				return false;
			}
		}

		if (!untilGameId.Equals (GameId.GAME_NONE))
		{
			if (UserData.GameIsUnLock (untilGameId))
			{
				return false;
			}
		}
		return true;
	}
}
