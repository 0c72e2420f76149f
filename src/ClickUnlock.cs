/*
 * Unlocks a game in UserData the first time it is triggered, and with pingpong it can lock that
 * game again on a later trigger. isUnlock records whether the game was unlocked, either when the
 * scene started or by this component. Together with isTurnOn it decides whether a trigger unlocks,
 * resets or does nothing.
 */
using UnityEngine;

public class ClickUnlock : TriggerObject {


    public GameId gameId;
    public GameIdParam gameIdParam;
    public bool pingpong;
    // 默认游戏需要进行解锁
    bool isUnlock = true;
    /// <summary>
    /// isUnlock starts true, so a component whose gameId is GAME_NONE never goes through the unlock
    /// path in TurnOn.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        // 当gameId不是none的时候，重新设置解锁状态。
        // 有里面有判定锁的状态，如果已经解锁了，则不会触发效果.
        // unlock只会触发一次。除非两个ClickUnlock使用了一个Id
        if (gameId != GameId.GAME_NONE)
        {
            isUnlock = UserData.GameIsUnLock(gameId);
        }
    }
    public override void TurnOn()
    {
        // The gameIdParam gate is checked first; when it refuses, nothing changes.
        if (!gameIdParam.AllowByGameId())
        {
            return;
        }
        // 当触发情况下，如果已经解锁了，则直接eixt减少逻辑判定
        if (UserData.GameIsUnLock(gameId))
            {
                // A game that is already unlocked in UserData ends the call before pingpong
                // handling.
                return;
            }


            // 当触发情况下，如果以触发或解锁，根据pingpong属性决定回归初始状态
            if (isTurnOn || isUnlock)
            {
                // With pingpong, a trigger after an earlier unlock goes back to the locked state
                // through TurnOff; without it, the call does nothing.
                if (pingpong)
                    TurnOff();

                return;
            }

           //增加触发来解锁游戏的情况。略常见。
            base.TurnOn();

            // After a successful unlock, isUnlock is set so the next trigger takes the pingpong
            // branch above.
            if (gameId != GameId.GAME_NONE)
            {
                UserData.UnlockGame(gameId);
                isUnlock = true;
            }

    }

    /// <summary>
    /// The reset runs only when this component has turned on and the game counts as unlocked;
    /// otherwise the call does nothing.
    /// </summary>
    public override void TurnOff()
    {
        // 只有在两个条件满足的情况下，才会回归到初始状态。
        // 1：isTurnOn，已经触发过；2：isUnlcok。当初本来就是解锁了这个游戏，不需要重置。
        if (!isTurnOn || !isUnlock)
            return;

        base.TurnOff();

        if (gameId != GameId.GAME_NONE)
        {
            // The game is locked again in UserData and isUnlock is cleared, so the next TurnOn can
            // unlock it once more.
            UserData.UnlockGame(gameId, false);
            isUnlock = false;
        }
    }
}
