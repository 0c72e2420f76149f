/*
 * Owns an SKBase built in OnAwake and exposes its play and completion calls to subclasses.
 * Completions go to the overridable OnPlayComplete. The play methods need OnAwake to have run
 * first.
 */
using UnityEngine;

public class SKBaseTrigger:TriggerObject
{
	public SkeletonAnimation skAnim;
	private SKBase skBase;
	
	protected override void OnAwake ()
	{
		base.OnAwake ();
		// An skAnim assigned in the inspector is used if present; otherwise the one on this object
		// is used.
		if (skAnim == null)
		{
			skAnim = GetComponent<SkeletonAnimation> ();
		}

		skBase = new SKBase (skAnim, OnPlayComplete);
	}


	protected override void OnStart ()
	{
		base.OnStart ();
		if (skBase != null)
		{
			skBase.OnStart ();
		}
	}

	protected void PlayAnimation (string animName)
	{
		skBase.PlayAnimation (animName);
	}

	protected void PlayAnimation (string animName, bool isLoop)
	{
		skBase.PlayAnimation (animName, isLoop);
	}
	
	protected void AddCompleteHandle ()
	{
		skBase.AddCompleteHandle ();
	}
	
	protected void RemoveCompleteHandle ()
	{
		skBase.RemoveCompleteHandle ();
	}
	
	protected virtual void OnPlayComplete (Spine.AnimationState state)
	{
	}

	void OnDestroy ()
	{
		if (skBase != null)
		{
			skBase.Destroy ();
		}
	}
}
