/*
 * Forwards its on and off state to the twicePlaying triggers, and tells subclasses whether the
 * current play type is twice.
 */
using UnityEngine;

public class TwiceTrigger : TriggerObject
{
	public TriggerObject[] twicePlaying;

	public override void TurnOn ()
	{
		base.TurnOn ();
		EgoTool.TurnTriggers (twicePlaying, true);
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		EgoTool.TurnTriggers (twicePlaying, false);
	}

	protected bool IsTwicePlaying
	{
		get
		{
			return UserData.CurPlayingType.Equals(TwicePlayType.twice);
		}
	}
}
