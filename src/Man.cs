/*
 * Forwards TurnOn and TurnOff to two Man_Level4 talkers, so both change together.
 */
using UnityEngine;

public class Man : TriggerObject {
    public Man_Level4 man;
    public Man_Level4 dialog;
	public override void TurnOn ()
	{
		base.TurnOn ();
		man.TurnOn();
        dialog.TurnOn();
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		man.TurnOff();
        dialog.TurnOff();
	}
}
