/*
 * Click area holding at most one prop from allowList, saved in UserData under key. A click while
 * empty tries the selected prop: if it is allowed and owned, it is consumed and the game at the
 * same index in matchGameIds is unlocked. A PropResource then shows the matching sprite. A click
 * while holding a prop returns it to the inventory, relocks its game and fires unUsedTriggers.
 */
using System;
using UnityEngine;

/// <summary>
/// 对于有限的道具可以执行几个动作的区域
/// </summary>
public class PropAreaExtra : PropArea {
    /// <summary>
    /// allowList, matchGameIds and matchSprites are parallel arrays indexed by position in
    /// allowList.
    /// </summary>
    public PropId[] allowList;
    public GameId[] matchGameIds;
    
    public ExtraKey key;

    public Sprite[] matchSprites;
    public TriggerObject[] unUsedTriggers;
    public PropResource propResource;

    protected override void OnEnable ()
    {
        base.OnEnable ();
        // Restores the visible prop from the saved state each time the area is enabled.
        UpdatePropResource();
    }

    public PropId CurrentProp {
        get {
            return UserData.GetExtraPropArea(key);
        }
        set {
            UserData.SetExtraPropArea(key, value);
        }
    }

    protected override void TurnOn (Vector3 worldPos)
    {
        // Example: holding the prop at allowList index 1 relocks matchGameIds[1] and gives that
        // prop back.
        if (!CurrentProp.Equals(PropId.PROP_NONE)) {
            GameId gid = GetMatchGameId(CurrentProp);
            UnUsedItem(CurrentProp, gid);
        }else {
            TryUse(worldPos);
        }
    }

    public override bool TryToUseItem (PropId pid, Vector3 worldPos)
    {
        // An occupied area rejects any new prop.
        if (!CurrentProp.Equals(PropId.PROP_NONE)) {
            return false;
        }

        if (CheckCanUse(pid)) {
            GameId gid = GetMatchGameId(pid);
            // UsedItem consumes the prop, unlocks gid and fires usedTriggers. CurrentProp is
            // stored only after that succeeds.
            if (UsedItem(pid, gid)) {
                CurrentProp = pid;
                UpdatePropResource();
                return true;
            }
        }
        return false;
    }

    protected override bool CheckCanUse (PropId pid)
    {
        // Replaces the single-propId check: any prop in allowList qualifies as long as the player
        // owns it.
        int index = Array.IndexOf(allowList, pid);
        if (index < 0) {
            return false;
        }
        return UserData.HasProp(pid);
    }

    protected void UnUsedItem(PropId pid, GameId gId)
    {
        UserData.AddProp(pid);
        UserData.UnlockGame(gId,false);
        if (propResource != null) {
            // Collected(false) plays the collect effect without adding the prop again, since
            // AddProp was already called above.
            propResource.Collected(false);
        }
        // Cleared last, so the area accepts a new prop afterwards.
        CurrentProp = PropId.PROP_NONE;
        EgoTool.TurnTriggers(unUsedTriggers,true);
    }

    private GameId GetMatchGameId(PropId pid)
    {
        int index = Array.IndexOf(allowList, pid);
        if (index >= 0) {
            return matchGameIds[index];
        }
        // Props outside allowList map to GAME_NONE.
        return GameId.GAME_NONE;
    }

    private Sprite GetMatchSprite(PropId pid)
    {
        int index = Array.IndexOf(allowList, pid);
        if (index >= 0) {
            return matchSprites[index];
        }
        // No sprite for props outside allowList, so UnCollected would clear the icon.
        return null;
    }

    private void UpdatePropResource()
    {
        if (propResource == null) {
            return;
        }
        if (CurrentProp.Equals(PropId.PROP_NONE)) {
            propResource.gameObject.SetActive(false);
        }else {
            propResource.gameObject.SetActive(true);
            propResource.propId = CurrentProp;
            propResource.UnCollected(GetMatchSprite(CurrentProp));
        }
    }
}
