/*
 * Outside a twice play, TurnOn only forwards to firstPlaying and skips the base TurnOn. This
 * leaves the object's own state and the twicePlaying triggers untouched.
 */
using UnityEngine;

/// <summary>
/// Twice播放时的分支
/// </summary>
public class TwiceTriggerBranch : TwiceTrigger
{
	public TriggerObject[] firstPlaying;

	public override void TurnOn ()
	{
		if (IsTwicePlaying)
		{
			base.TurnOn ();
		}
		else
		{
			EgoTool.TurnTriggers (firstPlaying, true);
		}
	}
}
