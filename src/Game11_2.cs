/*
 * Unlocks when every extra prop area holds the prop id at the same position in answers. The check
 * runs on each UserData extra-prop change while enabled and is skipped once the game is already
 * unlocked.
 */
using UnityEngine;

public class Game11_2 : BaseMiniGame
{
    public PropAreaExtra[] propAreas;
    public PropId[] answers;

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_ExtraPropAreaHandle += OnExtraPropChange;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_ExtraPropAreaHandle -= OnExtraPropChange;
    }

    void OnExtraPropChange()
    {
        if (UserData.GameIsUnLock(gameId)) return;
        CheckAllUnlock();
    }

    void CheckAllUnlock()
    {
        // answers is read with the same index, so it needs at least as many entries as propAreas.
        for (int i = 0, len = propAreas.Length; i < len; i++)
        {
            PropAreaExtra area = propAreas[i];
            PropId answerId = answers[i];
            if (!area.CurrentProp.Equals(answerId)) return;
        }
        UnLock();
    }
}
