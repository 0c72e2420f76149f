/*
 * On TurnOn, forwards to the before triggers while gameId is still locked and to the after
 * triggers once it is unlocked. The lock state is checked at call time.
 */
using UnityEngine;

/// <summary>
/// 根据游戏是否解锁触发
/// </summary>
public class TriggerByGameId : TriggerObject
{
	public GameId gameId;
	public TriggerObject[] before;
	public TriggerObject[] after;

	public override void TurnOn ()
	{
		base.TurnOn ();
		if (!UserData.GameIsUnLock (gameId))
		{
			EgoTool.TurnTriggers (before, true);
		}
		else
		{
			EgoTool.TurnTriggers (after, true);
		}

	}
}
