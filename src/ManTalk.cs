/*
 * Drives a SkeletonAnimation on the same object. TurnOn plays the next talk animation once, with
 * its audio. When an animation completes, the Complete handler calls TurnOff, which returns to the
 * looping idle. Subclasses fill talkList in OnAwake, and index walks it in order, wrapping to 0.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 巅峰人物说话；
/// </summary>
public class ManTalk : TriggerObject {
    [SpineAnimation("", "", "")]
    public string idle;
    public AudioClip talkAudio;
    public bool playIdleAtStart = true;

    /// <summary>
    /// Filled by subclasses; when it is null or empty, SayIndex does nothing.
    /// </summary>
    protected string[] talkList;

    private SkeletonAnimation skAnim;
    private int index;

    protected override void OnAwake ()
    {
        base.OnAwake ();
        skAnim = GetComponent<SkeletonAnimation>();
    }
	
    protected override void OnStart ()
    {
        base.OnStart ();
        // Depends on skAnim having been fetched in OnAwake.
        skAnim.state.Complete += PlayComplete;
        if (playIdleAtStart)
        {
            Idle();
        }
    }

    public override void TurnOn ()
    {
        if (isTurnOn) {
            return;
        }
        base.TurnOn ();
        SayNext();
    }

    public override void TurnOff ()
    {
        // The guard stops completions of the looping idle from calling Idle over and over, because
        // Complete also fires for looping animations.
        if (!isTurnOn) {
            return;
        }
        base.TurnOff ();
        Idle();
    }

    public void SayNext()
    {
        SayIndex(index);
        // Increments after playing, and SayIndex may already have wrapped index to 0. With three
        // talks the sequence is 0, 1, 2, 0, 1.
        index ++;
    }

    public void SayIndex(int i)
    {
        if (talkList == null || talkList.Length == 0) {
            return;
        }
        index = i;
        // Indexes past the end wrap to 0 rather than taking the remainder, so SayIndex(7) with
        // four talks plays talk 0.
        if (index > talkList.Length - 1) {
            index = 0;
        }
        string anim = talkList[index];
        Say(anim, false);
        EgoTool.PlayAudio(talkAudio);
    }
    /// <summary>
    /// 静置姿势
    /// </summary>
    public void Idle()
    {
        Say(idle, true);
    }

    private void Say(string name, bool isLoop)
    {
        skAnim.loop = isLoop;
        skAnim.AnimationName = name;
    }

    private void PlayComplete(AnimationState state, int trackIndex, int loopCount)
    {
        TurnOff();
    }
}
