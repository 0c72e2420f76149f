/*
 * Chooses one of two SequenceSKAnimTrigger actions by whether action2GameId is unlocked. At start
 * it loops the chosen action's turnOff animation, and TurnOn turns that action on.
 */
using UnityEngine;

public class Man_Action : TriggerObject
{
    public SequenceSKAnimTrigger action1;
    public SequenceSKAnimTrigger action2;
    public GameId action2GameId;

    protected override void OnStart ()
    {
        base.OnStart ();
        if (UserData.GameIsUnLock(action2GameId)) {
            PlayIdle(action2);
        }else {
            PlayIdle(action1);
        }
    }

    private void PlayIdle(SequenceSKAnimTrigger action)
    {
        // The looping turnOff animation serves as the resting pose until TurnOn.
        action.skAnim.loop = true;
        action.skAnim.AnimationName = action.turnOff;
    }

    public override void TurnOn ()
    {
        base.TurnOn ();
        if (UserData.GameIsUnLock(action2GameId)) {
            action2.TurnOn();
        }else {
            action1.TurnOn();
        }
    }
}
