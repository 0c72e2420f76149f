/*
 * Drives a Spine bird that idles on a repeating timer, flies out with a sound when turned on, and
 * flies back in when turned off. The Idle timer is the shared state: it is stopped before each
 * flight clip so idle does not replace that clip, and it is restarted only after flying in.
 */
using UnityEngine;

public class Bird_Level1 : TriggerObject
{
    public SkeletonAnimation skAnimation;

    public AudioClip flyoutAudio;

    [SpineAnimation]
    public string idle;
    [SpineAnimation]
    public string flyout;
    [SpineAnimation]
    public string flyin;

    #region override
    protected override void OnStart()
    {
        base.OnStart();

        RepeatIdle();
    }

    public override void TurnOn()
    {
        // The guard makes repeated TurnOn calls do nothing until a TurnOff has happened, so the
        // flyout clip and its sound play once per cycle.
        if (isTurnOn)
            return;

        base.TurnOn();

        FlyOut();

    }

    public override void TurnOff()
    {
        if (!isTurnOn)
            return;

        base.TurnOff();

        FlyIn();
    }
    #endregion

    private void FlyIn()
    {
        // Cancelling the repeat before restarting it avoids two overlapping Idle timers.
        this.CleanIdle();
        skAnimation.AnimationName = flyin;
        // The idle clip takes over again 3 seconds after the fly-in clip starts.
        this.RepeatIdle();
    }

    private void FlyOut()
    {
        this.CleanIdle();
        skAnimation.AnimationName = flyout;

        EgoTool.PlayAudio(flyoutAudio);
    }


    /// <summary>
    /// The first Idle runs after 3 seconds and then every 5 seconds, until CleanIdle cancels it.
    /// </summary>
    private void RepeatIdle()
    {
        InvokeRepeating("Idle", 3, 5);
    }

    private void CleanIdle()
    {
        CancelInvoke("Idle");
    }

    private void Idle()
    {
        skAnimation.AnimationName = idle;
        skAnimation.Reset();
    }

}
