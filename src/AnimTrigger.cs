/*
 * Adds a first-play flag and an optional delay in front of TriggerObject's TurnOn.
 */
using UnityEngine;

public class AnimTrigger : TriggerObject
{
    [HideInInspector]
    public bool isFirstTime;
    public float delay;

    public void TurnOnIt()
    {
        // Cancelling first means repeated calls restart the delay rather than queueing several
        // TurnOn calls.
        CancelInvoke("TurnOn");
        if (delay > 0)
        {
            Invoke("TurnOn", delay);
        }
        else
        {
            TurnOn();
        }
    }
}
