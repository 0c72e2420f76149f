/*
 * Runs the unlock animation by playing a sound on the first play only and then starting each
 * listed trigger.
 */
using UnityEngine;

public class AnimationControll : BaseAnimation
{
    public AnimTrigger[] triggers;
    public AudioClip playAudio;

    protected override void PlayAnimation(bool firstTime)
    {
        base.PlayAnimation(firstTime);

        if (firstTime)
        {
            EgoTool.PlayAudio(playAudio);
        }
        foreach (AnimTrigger _trigger in triggers)
        {
            if (_trigger == null)
            {
                continue;
            }
            // The flag is set before TurnOnIt so ActiveTrigger.onlyAtFirstTime sees the current
            // play's value even when the trigger delays its TurnOn.
            _trigger.isFirstTime = firstTime;

            _trigger.TurnOnIt();
        }
    }
}
