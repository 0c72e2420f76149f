/*
 * Page-flip button paired with a NumberSwitch. TurnOn checks that the switch can step in this
 * button's direction, hides both buttons, shows and plays a Spine animation, and fades out
 * tweenAlpha. When that animation completes, the switch steps forward or back, and TurnOff hides
 * the animation and fades back in. Button visibility is refreshed from the switch's change event,
 * which is subscribed only while enabled.
 */
using UnityEngine;

public class FlipPage : TriggerObject
{
    public bool forward = true;
    public NumberSwitch switcher;
    public SimpleSkAnimCtl skAnimCtl;
    public EgoTweenAlpha tweenAlpha;

    public GameObject btn;
    public GameObject btnOther;

    protected override void OnStart ()
    {
        base.OnStart ();
        // Starts off, with the animation object hidden, then sets the initial button visibility.
        TurnOff();
        NumberSwitched();
    }

    protected override void OnEnable ()
    {
        base.OnEnable ();
        switcher.On_SwitchedHandle += NumberSwitched;
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        switcher.On_SwitchedHandle -= NumberSwitched;
    }

    /// <summary>
    /// Stepping the switch raises its change event, which reaches NumberSwitched and restores this
    /// button's visibility.
    /// </summary>
    private void PlayComplete(Spine.AnimationState state)
    {
        if (forward) {
            switcher.TurnOn();
        }else {
            switcher.TurnOff();
        }
        TurnOff();
    }

    public override void TurnOn ()
    {
        // Ignores presses while a flip is still playing.
        if (isTurnOn) {
            return;
        }
        //翻页有上限和下限，不能超过这个范围。
        if (!switcher.FlipEnable(forward)) {
            return;
        }
        base.TurnOn ();
        btn.SetActive(false);
        btnOther.SetActive(false);

        //播放翻页动画
        skAnimCtl.gameObject.SetActive(true);
        // Added for each flip and removed in TurnOff, so the handler is never attached twice.
        skAnimCtl.On_AnimationComplete += PlayComplete;
        skAnimCtl.TurnOn();
        tweenAlpha.TurnOff();
    }

    public override void TurnOff ()
    {
        base.TurnOff ();
        skAnimCtl.TurnOff();
        skAnimCtl.On_AnimationComplete -= PlayComplete;
        skAnimCtl.gameObject.SetActive(false);
        tweenAlpha.TurnOn();
    }

    private void NumberSwitched()
    {
        UpdateBtnState();
    }

    private void UpdateBtnState()
    {
        // The button is visible only while the switch can still move in this direction.
        btn.SetActive(switcher.FlipEnable(forward));
    }
}
