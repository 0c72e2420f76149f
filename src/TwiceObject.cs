/*
 * Turns itself on at start, and on later re-enables, when runAtStart is set and the current play
 * type is twice.
 */
using UnityEngine;

public class TwiceObject : TwiceTrigger
{
	public bool runAtStart = true;

	protected override void OnStart ()
	{
		base.OnStart ();
		CheckOpen ();
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		// On first activation OnEnable comes before Start, so that case is left to OnStart.
		if (isStarted)
		{
			CheckOpen ();
		}
	}

	public override void TurnOn ()
	{
		if (IsTurnOn)
		{
			return;
		}

		base.TurnOn ();
	}

	private void CheckOpen ()
	{
		if (runAtStart && UserData.CurPlayingType.Equals (TwicePlayType.twice))
		{
			TurnOn ();
		}
	}
}
