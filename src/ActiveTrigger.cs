/*
 * Shows or hides a target object when the trigger turns on or off, optionally only on the first
 * play and optionally inverted. Subclasses override SetShow to change what "show" means.
 */
using UnityEngine;

public class ActiveTrigger : AnimTrigger
{
    public bool reverse;
    public bool onlyAtFirstTime;
    public GameObject target;
    public bool turnOffAtStart = true;
    #region override

    protected override void OnAwake()
    {
        base.OnAwake();

        // When turnOffAtStart is set, the starting state is the "off" look: hidden, or shown when
        // reverse is set.
        if (turnOffAtStart)
            TurnOff();
    }

    public override void TurnOn()
    {
        base.TurnOn();

        // isFirstTime is written by AnimationControll just before it turns this trigger on. With
        // onlyAtFirstTime, a replay therefore hides the target instead of showing it.
        if (!onlyAtFirstTime)
        {
            SetShow(true);
        }
        else
        {
            SetShow(isFirstTime);
        }
    }

    public override void TurnOff()
    {
        base.TurnOff();

        SetShow(false);
    }

    #endregion

    /// <summary>
    /// When target is unassigned, the trigger's own GameObject is used and stored, so later calls
    /// act on it too.
    /// </summary>
    protected virtual void SetShow(bool isShow)
    {
        if (target == null)
        {
            target = gameObject;
        }

        target.SetActive(reverse ? !isShow : isShow);
    }
}
