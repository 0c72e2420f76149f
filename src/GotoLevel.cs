/*
 * Loads a level on TurnOn. jumpLevel is `level`, or `unlockLevel` once gameId is unlocked in
 * UserData. It is recomputed on enable and on each unlock event for the matching game. When
 * jumpLevel is "6" and UserData.LevelsIsUnLock is false, TurnOn opens the TrailAlert window
 * instead. A later trial-unlock event then enters that level after 0.3 s.
 */
using UnityEngine;

public class GotoLevel : TriggerObject {
    public string level = string.Empty;
    public string unlockLevel = string.Empty;
    public GameId gameId;

    private string jumpLevel;

    protected override void OnEnable ()
    {
        base.OnEnable ();
        UserData.On_UnlockGame += OnUnlockGame;
        UpdateByUnlock();

        // Subscribes only if the limit applies at enable time. The unconditional removal in
        // OnDisable is a no-op when the handler was never added.
        if (IsLimitLevel) {
            UserData.On_TrailUnlockHandle += OnTrainUnlockHandle;
        }
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        UserData.On_UnlockGame -= OnUnlockGame;
        UserData.On_TrailUnlockHandle -= OnTrainUnlockHandle;

        // Cancels a pending delayed EnterLevel, so a disabled object doesn't change level later.
        CancelInvoke("EnterLevel");
    }

    private void OnTrainUnlockHandle()
    {
        if ("6".Equals(jumpLevel)) {
            Invoke("EnterLevel", 0.3f);
        }
    }

    private void OnUnlockGame(GameId id)
    {
        if (id.Equals(gameId)) {
            UpdateByUnlock();
        }
    }

    private void UpdateByUnlock()
    {
        // Example: gameId unlocked gives jumpLevel = unlockLevel, while GAME_NONE always keeps
        // `level`.
        jumpLevel = level;
        if (gameId != GameId.GAME_NONE) {
            if (UserData.GameIsUnLock(gameId)) {
                jumpLevel = unlockLevel;
            }
        }
    }
    
    public override void TurnOn ()
    {
        base.TurnOn ();
        //跳转到下一关
        if (!string.IsNullOrEmpty(jumpLevel)) {
            if (IsLimitLevel) {
                GUIControl.OpenWindow(WindowState.TrailAlert);
                return;
            }
            EnterLevel();
        }
    }

    private void EnterLevel()
    {
        Ego.GotoLevel(jumpLevel);
    }

    /// <summary>
    /// 回忆关，试玩次数已经用完了
    /// </summary>
    /// <value><c>true</c> if this instance is limit level; otherwise, <c>false</c>.</value>
    private bool IsLimitLevel
    {
        get {
            return "6".Equals(jumpLevel) ?
                !UserData.LevelsIsUnLock
                :false;
        }
    }
}
