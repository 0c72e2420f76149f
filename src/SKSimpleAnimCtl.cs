/*
 * Sets a Spine animation and loop flag for the on and off states. At start it shows the off
 * animation unless the object is already on.
 */
using UnityEngine;

public class SKSimpleAnimCtl:AnimTrigger
{
	[SpineAnimation]
	public string turnOn;
	public bool turnOnLoop = true;
	[SpineAnimation]
	public string turnOnAnim;
	[SpineAnimation]
	public string turnOff;
	public bool turnOffLoop = true;
	private SkeletonAnimation skAnim;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		skAnim = GetComponent<SkeletonAnimation> ();
	}

	protected override void OnStart ()
	{
		base.OnStart ();
		if (!isTurnOn)
		{
			TurnOff ();
		}
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		skAnim.loop = turnOnLoop;
		// While the inherited isFirstTime is true, turnOnAnim plays; otherwise turnOn plays.
		skAnim.AnimationName = isFirstTime ? turnOnAnim : turnOn;
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		skAnim.loop = turnOffLoop;
		skAnim.AnimationName = turnOff;
	}
}
