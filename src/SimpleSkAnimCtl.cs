/*
 * A Spine actor that plays click once on TurnOn and returns to a looping idle when the click
 * completes. It raises On_AnimationClick when the click starts and On_AnimationComplete after it
 * ends.
 */
using UnityEngine;

[RequireComponent(typeof(SkeletonAnimation))]
public class SimpleSkAnimCtl:TriggerObject
{
	public delegate void AnimationComplete (Spine.AnimationState state);

	public event AnimationComplete On_AnimationComplete;

	public delegate void AnimationClick ();

	public event AnimationClick On_AnimationClick;

	[SpineAnimation]
	public string idle;
	[SpineAnimation]
	public string click;
	public AudioClip clickAudio;
	private SkeletonAnimation skAnim;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		skAnim = GetComponent<SkeletonAnimation> ();
	}

	public override void TurnOn ()
	{
		if (isTurnOn)
		{
			return;
		}

		base.TurnOn ();
		PlayClick ();
	}

	private void PlayIdle ()
	{
		// Detaching here means a TurnOff during the click also suppresses the completion event.
		skAnim.state.Complete -= PlayComplete;
		skAnim.loop = true;
		skAnim.AnimationName = idle;
	}

	private void PlayClick ()
	{
		skAnim.loop = false;
		skAnim.AnimationName = click;
		skAnim.state.Complete += PlayComplete;

		EgoTool.PlayAudio (clickAudio);
		if (On_AnimationClick != null)
		{
			On_AnimationClick ();
		}
	}

	public override void TurnOff ()
	{
		if (!isTurnOn)
		{
			return;
		}

		base.TurnOff ();
		PlayIdle ();
	}

	private void PlayComplete (Spine.AnimationState state, int trackIndex, int loopCount)
	{
		// TurnOff runs before the completion event, so listeners already see the actor off and
		// idle.
		TurnOff ();
		if (On_AnimationComplete != null)
		{
			On_AnimationComplete (state);
		}
	}
}
