using UnityEngine;

public class UnlockByGameIds : UnlockCheck
{
	public GameId unlockGameId;

	protected override void Unlock ()
	{
		base.Unlock ();
		if (!unlockGameId.Equals (GameId.GAME_NONE))
		{
			bool isUnlock = UserData.GameIsUnLock (unlockGameId);
			if (!isUnlock)
			{
				UserData.UnlockGame (unlockGameId);
			}
		}
	}
}
