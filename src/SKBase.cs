/*
 * Wraps a SkeletonAnimation so an owner can play animations and learn of one completion. Each play
 * subscribes to the Spine state's Complete event. The first completion unsubscribes the handler
 * and raises On_PlayCompleteHandle.
 */
using UnityEngine;

public class SKBase
{
	public delegate void PlayCompleteHandle (Spine.AnimationState state);

	public event PlayCompleteHandle On_PlayCompleteHandle;
	
	private SkeletonAnimation skAnim;
	/// <summary>
	/// The AnimationState the handler was attached to. A Complete event from any other state only
	/// detaches the handler and raises nothing.
	/// </summary>
	private Spine.AnimationState completeState;
	
	public SKBase (SkeletonAnimation skAnim, PlayCompleteHandle OnPlayComplete)
	{
		this.skAnim = skAnim;
		On_PlayCompleteHandle += OnPlayComplete;
	}

	public void OnStart ()
	{
	}

	private void OnSkAnimStart (Spine.AnimationState state, int trackIndex)
	{

	}

	public void PlayAnimation (string animName, bool isLoop)
	{
		skAnim.loop = isLoop;
		PlayAnimation (animName);
	}

	public void PlayAnimation (string animName)
	{
		// With no Spine state yet, nothing plays and no handler is attached.
		if(skAnim.state == null)
		{
			return;
		}
		
		skAnim.AnimationName = animName;
	
		AddCompleteHandle ();
	}
	
	public void AddCompleteHandle ()
	{
		// Removing the handler first means repeated calls never stack handlers.
		RemoveCompleteHandle ();

		completeState = skAnim.state;
		if(skAnim.state != null)
		{
			skAnim.state.Complete += PlayComplete;
		}
	}
	
	public void RemoveCompleteHandle ()
	{
		if(skAnim.state != null)
		{
			skAnim.state.Complete -= PlayComplete;
		}
		
		completeState = null;
	}
	
	private void PlayComplete (Spine.AnimationState state, int trackIndex, int loopCount)
	{
		if (state.Equals (completeState))
		{
			RemoveCompleteHandle ();
			if (On_PlayCompleteHandle != null)
			{
				On_PlayCompleteHandle.Invoke (state);
			}
		}
		else
		{
			RemoveCompleteHandle ();
		}
	}

	public void Destroy ()
	{
		On_PlayCompleteHandle = null;
	}
}
