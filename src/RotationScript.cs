/*
 * Rotates target by speed degrees about vector on each TurnOn, interpolating Euler angles in
 * FixedUpdate. Each fixed step adds speedRatio to the progress, clamped to 1. Once the end angle
 * is reached, OnRotationChanged is sent upward. An OnAreaClick message also starts a turn.
 */
using UnityEngine;

public class RotationScript : TriggerObject
{
    public Transform target;
    public float speed = 90f;
    public Vector3 vector = Vector3.forward;
    public float speedRatio = 1f;

    public bool useInitRotation = true;
    public Vector3 initRotation;

    private bool running;

    private Vector3 from;
    private Vector3 to;
    
    private float curRatio;

    protected override void OnStart()
    {
        base.OnStart();
        // Falls back to rotating this object when no target is assigned.
        if (target == null) {
            target = transform;
        }
        if (useInitRotation) {
            target.rotation = Quaternion.Euler(initRotation);
        }
    }

    public override void TurnOn()
    {
        base.TurnOn();
        // Presses during a turn are ignored, although base.TurnOn still runs.
        if (running) {
            return;
        }
        from = target.eulerAngles;
        // Example: from (0,0,30), with vector forward and speed 90, gives to (0,0,120).
        to = from + vector * speed;
        curRatio = 0f;
        running = true;
    }

    void FixedUpdate()
    {
        if (running) {
            // With speedRatio 0.25 a turn takes four fixed steps; any value of 1 or more finishes
            // in one.
            curRatio += speedRatio;
            curRatio = Mathf.Clamp01(curRatio);
            Vector3 rot = Vector3.Lerp(from, to, curRatio);
            target.rotation = Quaternion.Euler(rot);
            if (rot.Equals(to)) {
                running = false;
                SendMessageUpwards("OnRotationChanged",SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    private void OnAreaClick(GameObject obj)
    {
        TurnOn();
    }

    public Vector3 CurRotation
    {
        get 
        {
            // Returns the last target angle, not the live rotation, and is zero before the first
            // turn.
            return to;
        }
    }
}
