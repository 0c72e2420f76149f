// Stand-in for spine-unity 2.x SkeletonAnimation: plays named animations on track 0 of a Spine.AnimationState.
using System;
using UnityEngine;

/// <summary>
/// AnimationName reads the animation playing on track 0. state is null until Awake/Reset; Reset makes a new AnimationState (handlers on the old one are lost)
/// and replays AnimationName from frame 0. Setting AnimationName to a new name plays it on track 0 with
/// the current loop flag; setting the same name again does nothing. Update advances the state by
/// Time.deltaTime. A missing skeletonDataAsset acts as data where every animation lasts 1 s.
/// </summary>
public class SkeletonAnimation : SkeletonRenderer
{
	public bool loop;

	[NonSerialized]
	public Spine.AnimationState state;

	[SerializeField]
	private string _animationName;

	public string AnimationName
	{
		get { return state != null ? state.CurrentName (0) : _animationName; }
		set
		{
			if (_animationName == value)
				return;
			_animationName = value;
			if (state == null)
				return;
			if (string.IsNullOrEmpty (value))
				state.ClearTrack (0);
			else
				state.SetAnimation (0, value, loop);
		}
	}

	public override void Reset ()
	{
		base.Reset ();
		state = new Spine.AnimationState (skeletonDataAsset);
		if (!string.IsNullOrEmpty (_animationName))
			state.SetAnimation (0, _animationName, loop);
	}

	public virtual void Update ()
	{
		if (state != null)
			state.Update (Time.deltaTime);
	}
}
