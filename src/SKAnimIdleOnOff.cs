/*
 * Loops a Spine idle animation. TurnOn and TurnOff each play a one-shot transition, and the object
 * returns to idle when that transition completes.
 */
using UnityEngine;

public class SKAnimIdleOnOff : TriggerObject {

	public TriggerObject[] triggers;

	[SpineAnimation]
	public string idle;
	[SpineAnimation]
	public string turnOn;
	[SpineAnimation]
	public string turnOff;

	public bool turnOnTrigger = true;
	public bool turnOffTrigger = true;

	/// <summary>
	/// This is false while a transition plays. During that time TurnOn and TurnOff still run their
	/// base logic, but they start no animation and forward nothing.
	/// </summary>
	private bool isIdle;
	private SkeletonAnimation skAnim;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		skAnim = GetComponent<SkeletonAnimation> ();
	}

	protected override void OnStart ()
	{
		base.OnStart ();
		Idle ();
	}

	private void Idle ()
	{
		isIdle = true;
		skAnim.AnimationName = idle;
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		if (!isIdle)
		{
			return;
		}
		
		isIdle = false;
		skAnim.AnimationName = turnOn;
		skAnim.state.Complete += PlayComplete;

		if (turnOnTrigger)
		{
			EgoTool.TurnTriggers (triggers, true);
		}
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		if (!isIdle)
		{
			return;
		}
		
		isIdle = false;
		skAnim.AnimationName = turnOff;
		skAnim.state.Complete += PlayComplete;

		if (turnOffTrigger)
		{
			EgoTool.TurnTriggers (triggers, false);
		}
	}

	/// <summary>
	/// The handler unsubscribes itself first, so each transition returns to idle only once.
	/// </summary>
	private void PlayComplete (Spine.AnimationState state, int trackIndex, int loopCount)
	{
		skAnim.state.Complete -= PlayComplete;
		Idle ();
	}
}
