/*
 * Numeric dial backed by the MovieClip on the same object, whose current frame is the value.
 * TurnOn advances one frame and TurnOff goes back one. After each step, Switched plays the sound
 * and optional tweens, sends NumberSwitched up the hierarchy and raises On_SwitchedHandle for
 * listeners.
 */
using UnityEngine;

/// <summary>
/// 数字开关
/// </summary>
[RequireComponent(typeof(MovieClip))]
public class NumberSwitch : TriggerObject {
    /// <summary>
    /// 改变状态播放的ui动画
    /// </summary>
    public PlayUITweens playTweens;
    /// <summary>
    /// 开关音效
    /// </summary>
    public AudioClip switchAudio;
    /// <summary>
    /// 起始数值
    /// </summary>
    public int startIndex;
    public EgoTweenAlpha tweenAlpha;

    public bool useTween = true;

    private MovieClip clip;
    /// <summary>
    /// 数字改变引发的事件。
    /// </summary>
    public event NumberSwitch.SwitchedHandle On_SwitchedHandle;
    public delegate void SwitchedHandle();

    protected override void OnAwake ()
    {
        base.OnAwake ();
        clip = GetComponent<MovieClip>();
        // Stops the clip from playing on its own, so it stays on the frame set in OnStart.
        clip.runAtStart = false;
    }

    protected override void OnStart ()
    {
        base.OnStart ();
        // Holds the clip on startIndex without playing.
        clip.Pause(startIndex);
    }

	public override void TurnOn ()
	{
        base.TurnOn ();
        clip.NextFrame();
        Switched();
	}

	public override void TurnOff ()
	{
        base.TurnOff ();
        clip.PreFrame();
        Switched();
	}

    private void Switched()
    {
        EgoTool.PlayAudio(switchAudio);
        // The UI tweens play only when both assigned and enabled by useTween.
        if (playTweens != null && useTween) {
            playTweens.PlayTweens();
        }
        if (tweenAlpha != null) {
            tweenAlpha.strong = true;
            tweenAlpha.TurnOn();
        }
        // Sent to this object and its parents. DontRequireReceiver avoids an error when none of
        // them defines NumberSwitched.
        SendMessageUpwards("NumberSwitched", SendMessageOptions.DontRequireReceiver);
        // The event is null when nothing is subscribed.
        if (On_SwitchedHandle != null) {
            On_SwitchedHandle();
        }
    }

    public int CurrentIndex {
        get {
           return clip.CurrentFrame;
        }
    }

    public int TotalFrame {
        get {
            return clip.TotalFrame;
        }
    }

    /// <summary>
    /// Forward is allowed while the frame is below TotalFrame, and backward while it is above 0.
    /// Example: with TotalFrame 5 at frame 5, only backward is allowed.
    /// </summary>
    public bool FlipEnable(bool forward)
    {
        if (forward) {
            return CurrentIndex < TotalFrame;
        }else {
            return CurrentIndex > 0;
        }
    }
}
