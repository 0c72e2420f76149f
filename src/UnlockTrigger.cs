/*
 * On TurnOn, sets gameId's unlocked state to the unlock flag and forwards to triggers, but only
 * when the current state differs from the flag. Otherwise it does nothing.
 */
using UnityEngine;

/// <summary>
/// 游戏解锁整体触发
/// </summary>

public class UnlockTrigger : TriggerObject
{
	public GameId gameId;
	public TriggerObject[] triggers;
	public bool unlock = true;

	public override void TurnOn ()
	{
		base.TurnOn ();
		if(UserData.GameIsUnLock (gameId) != unlock)
		{
			UserData.UnlockGame (gameId,unlock);
			EgoTool.TurnTriggers(triggers,true);
		}
	}
}
