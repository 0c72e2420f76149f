/*
 * Shows the object on TurnOn. The first time, it plays the fly animation once and switches to the
 * looping flash when fly completes. Later TurnOns go straight to flash. TurnOff hides the object.
 */
using UnityEngine;
using Spine;

public class Pyramid_Level18 : AnimTrigger {
    public SkeletonAnimation skAnimation;
    [SpineAnimation("", "", "")]
    public string fly;
    [SpineAnimation("", "", "")]
    public string flash;

    public override void TurnOn ()
    {
        base.TurnOn ();
        gameObject.SetActive(true);
        if (isFirstTime) {
            Fly();
        }else {
            Flash();
        }
    }

    private void Fly()
    {
        skAnimation.loop = false;
        skAnimation.AnimationName = fly;
        // Attached for each fly and removed by Flash.
        skAnimation.state.Complete += PlayComplete;
    }

    private void Flash()
    {
        // Removing the handler stops completions of the looping flash from calling Flash again.
        skAnimation.state.Complete -= PlayComplete;
        skAnimation.loop = true;
        skAnimation.AnimationName = flash;
    }

    public override void TurnOff ()
    {
        base.TurnOff ();
        gameObject.SetActive(false);
    }

    private void PlayComplete(AnimationState state, int trackIndex, int loopCount)
    {
        Flash();
    }
}
