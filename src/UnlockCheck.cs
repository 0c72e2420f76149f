/*
 * Listens for game unlocks while enabled. An unlock of an id in gameIds rechecks the whole list,
 * and the Unlock hook is called only when every listed id is unlocked. An empty gameIds list never
 * matches an event.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockCheck : BaseObject
{
	public List<GameId> gameIds;

	protected override void OnEnable ()
	{
		base.OnEnable ();
		UserData.On_UnlockGame += OnUnlockGame;
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		UserData.On_UnlockGame -= OnUnlockGame;
	}

	private void OnUnlockGame (GameId id)
	{
		if (gameIds.IndexOf (id) != -1)
		{
			CheckAllUnlock ();
		}
	}

	protected virtual void CheckAllUnlock ()
	{
		foreach (GameId id in gameIds)
		{
			if (!UserData.GameIsUnLock (id))
			{
				return;
			}
		}
		Unlock ();

	}

	protected virtual void Unlock ()
	{
	}

}
