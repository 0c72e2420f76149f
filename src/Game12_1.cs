/*
 * A meta game that unlocks itself once every game id gathered by CollectGameIds is unlocked. It
 * listens to UserData.On_UnlockGame while enabled and checks again only when one of its own ids
 * unlocks. Subclasses override CollectGameIds to supply a different set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game12_1 : BaseMiniGame
{
    protected List<GameId> gameIds;

    protected override void OnAwake()
    {
        base.OnAwake();
        gameIds = new List<GameId>();
        // The list is created before CollectGameIds runs, so an override only needs to add ids to
        // it.
        CollectGameIds();
        backDelay = 1;
        isMiniGame = false;
    }

    protected virtual void CollectGameIds()
    {
        gameIds.Add(GameId.GAME12_1_GOLD);
        gameIds.Add(GameId.GAME12_1_COPPER);
        gameIds.Add(GameId.GAME12_1_SILVER);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_UnlockGame += OnUnlockGame;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_UnlockGame -= OnUnlockGame;
    }

    void OnUnlockGame(GameId id)
    {
        if (gameIds.IndexOf(id) != -1)
        {
            CheckAllUnlock();
        }
    }

    void CheckAllUnlock()
    {
        foreach (GameId id in gameIds)
        {
            if (!UserData.GameIsUnLock(id)) return;
        }
        UnLock();
    }
}
