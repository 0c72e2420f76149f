/*
 * Rotates this transform by speed degrees about vector on each TurnOn, through the TweenRotation
 * when assigned or instantly otherwise. realRotation keeps the intended end angle while the live
 * eulerAngles may still be mid-tween. When the rotation finishes, running is cleared and
 * OnRotationChanged is sent up the hierarchy.
 */
using UnityEngine;

public class RotationTrigger : TriggerObject {
    public TweenRotation tweenRot;
    public float speed = 90f;
    public Vector3 vector = Vector3.forward;
    public AudioClip rotationAudio;

    private bool running;
    private Vector3 realRotation;

    protected override void OnAwake ()
    {
        base.OnAwake ();
        // Seeds the intended angle from the starting rotation.
        realRotation = CurRotation;
    }

    protected override void OnEnable ()
    {
        base.OnEnable ();
        if (tweenRot != null) {
            // Tween completion is handled only while the component is enabled.
            EventDelegate.Add(tweenRot.onFinished, OnFinished);
        }
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        if (tweenRot != null) {
            EventDelegate.Remove(tweenRot.onFinished, OnFinished);
        }
    }

    public override void TurnOn ()
    {
        base.TurnOn ();
        // Presses during a turn are ignored, although base.TurnOn still runs.
        if (running) {
            return;
        }
        Vector3 from = transform.eulerAngles;
        Vector3 to = from + vector * speed;


        // Set before the tween starts, so RealRotation reports the target immediately.
        realRotation = to;

        running = true;

        if (tweenRot != null) {
            // Resets first, then assigns the new endpoints, then plays forward.
            tweenRot.ResetToBeginning();
            tweenRot.from = from;
            tweenRot.to = to;
            tweenRot.PlayForward();
        }else {
            transform.rotation = Quaternion.Euler(to);
            // Without a tween, the finish callback runs at once, so running is cleared before
            // TurnOn returns.
            OnFinished();
        }


        EgoTool.PlayAudio(rotationAudio);
    }

    private void OnFinished()
    {
        running = false;
        SendMessageUpwards("OnRotationChanged",SendMessageOptions.DontRequireReceiver);
    }

    public Vector3 CurRotation
    {
        get { 
            return transform.eulerAngles; 
        }
    }

    /// <summary>
    /// The setter applies the angle immediately and overwrites the intended angle, leaving any
    /// running tween as it is.
    /// </summary>
    public Vector3 RealRotation {
        get {
            return realRotation;
        }
        set {
            transform.eulerAngles = value;
            realRotation =  value;
        }
    }
}
