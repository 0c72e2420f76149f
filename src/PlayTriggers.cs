/*
 * Turns the listed triggers on, or off when reverse is set, after an optional delay. TurnOff
 * cancels a pending delayed call.
 */
using UnityEngine;

public class PlayTriggers : TriggerObject {
    public TriggerObject[] triggers;
    public bool reverse;
    public float delay;

	public override void TurnOn ()
	{
        base.TurnOn ();
        // Cancelling first stops repeated TurnOns from queuing several calls.
        CancelInvoke("TurnOnIt");
        if (delay > 0) {
            Invoke("TurnOnIt", delay);
        }else {
            TurnOnIt();
        }
	}

    public override void TurnOff ()
    {
        base.TurnOff ();
        CancelInvoke("TurnOnIt");
    }

    private void TurnOnIt()
    {
        EgoTool.TurnTriggers(triggers, !reverse);
    }
}
