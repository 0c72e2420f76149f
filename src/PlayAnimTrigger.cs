/*
 * On TurnOn, turns on the trigger list depending on isFirstTime. exceptFirstTime fires only on
 * later activations. Otherwise onlyFirstTime fires only on the first one, and clearing it fires
 * every time.
 */
using UnityEngine;

public class PlayAnimTrigger : AnimTrigger {
    public TriggerObject[] triggers;
    public bool exceptFirstTime;
    public bool onlyFirstTime = true;

	public override void TurnOn ()
	{
		base.TurnOn ();
        if (exceptFirstTime) {
            if (!isFirstTime) {
                EgoTool.TurnTriggers(triggers,true);
            }
        }else if (isFirstTime || !onlyFirstTime) {
            EgoTool.TurnTriggers(triggers,true);
        }
	}
}
