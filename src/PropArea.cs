using UnityEngine;
using System;

/// <summary>
/// 道具区域，例如，点电报，解锁某游戏。
/// </summary>
public class PropArea : ClickArea {
    public PropId propId;
    public GameId gameId;
    public Transform followToFinger;
    public AudioClip failAudio;

    public TriggerObject[] usedTriggers;


    protected override void TurnOn (Vector3 worldPos)
    {
        if (gameId != GameId.GAME_NONE) {
            if (UserData.GameIsUnLock(gameId)) {
                base.TurnOn(worldPos);
            }else {
                TryUse(worldPos);
            }
        }
    }

    /// <summary>
    /// 尝试去使用道具
    /// </summary>
    /// <param name="worldPos">World position.</param>
    protected void TryUse(Vector3 worldPos)
    {
        bool success = TryToUseItem(UserData.SelectedProp,worldPos);
        if (!success) {
            EgoTool.PlayAudio(failAudio);
        }
    }

    /// <summary>
    /// 可使用的道具牌
    /// </summary>
    /// <returns><c>true</c> if is use enbale the specified pid; otherwise, <c>false</c>.</returns>
    /// <param name="pid">Pid.</param>
    public bool UseEnable(PropId pid)
    {
        if (!CheckCanUse(pid)) {
            return false;
        }
        return true;
    }

    public override bool ClickEnable ()
    {
        if (UserData.GameIsUnLock(gameId)) {
            return false;
        }
        return base.ClickEnable ();
    }

    /// <summary>
    /// 检查该区域是否允许使用指定的道具。
    /// </summary>
    /// <returns><c>true</c>, if can use was checked, <c>false</c> otherwise.</returns>
    /// <param name="pid">Pid.</param>
    protected virtual bool CheckCanUse(PropId pid)
    {
        if (!pid.Equals(propId)) {
            return false;
        }
        return UserData.HasProp(pid);
    }

    /// <summary>
    /// 让道具跟随到鼠标旁边，并尝试使用道具
    /// </summary>
    /// <param name="pid">Pid.</param>
    /// <param name="worldPos">World position.</param>
    public virtual bool TryToUseItem(PropId pid, Vector3 worldPos)
    {
        if (followToFinger != null) {
            followToFinger.position = worldPos;
        }

        if (pid.Equals(propId)) {
            return UsedItem(pid, gameId);
        }
        return false;
    }

    /// <summary>
    /// 使用道具，并解锁一个游戏
    /// </summary>
    /// <returns><c>true</c>, if item was used, <c>false</c> otherwise.</returns>
    /// <param name="pid">Pid.</param>
    /// <param name="gId">游戏ID</param>
    protected bool UsedItem (PropId pid, GameId gId)
    {
        if (UserData.HasProp(pid)) {
            UserData.DeleteProp(pid);
            UserData.UnlockGame(gId);
            EgoTool.TurnTriggers(usedTriggers,true);
            return true;
        }
        return false;
    }
}
