/*
 * Door that moves between two local positions through the required TweenPosition. The first TurnOn
 * tweens from the current position to `to` and plays the open sound. Later TurnOns and every
 * TurnOff jump straight to `to` or `from`.
 */
using UnityEngine;

[RequireComponent(typeof(TweenPosition))]
public class DoorControll_1 : AnimTrigger
{
    public AudioClip openDoor;
    public Vector3 from;
    public Vector3 to;

    TweenPosition tweenPos;
    public override void TurnOn ()
    {
        base.TurnOn ();
        MoveTo(to,isFirstTime);
        if (isFirstTime) {
            EgoTool.PlayAudio(openDoor);
        }
    }

    public override void TurnOff ()
    {
        base.TurnOff ();
        MoveTo(from, false);
    }

    private void MoveTo(Vector3 pos, bool useTween)
    {
        if (tweenPos == null) {
            tweenPos = GetComponent<TweenPosition>();
        }
        // Disabling first stops any running tween before its endpoints are reset. The jump branch
        // also disables it, so a tween still running can't move the door away from the assigned
        // position.
        if (useTween) {
            tweenPos.enabled = false;
            tweenPos.from = transform.localPosition;
            tweenPos.to = pos;
            tweenPos.ResetToBeginning();
            tweenPos.Play(true);
        } else {
            tweenPos.enabled = false;
            transform.localPosition = pos;
        }
    }
}
