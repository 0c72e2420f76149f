// Stand-in for spine-unity 2.x SkeletonRenderer: the component holding a skeleton built from a SkeletonDataAsset.
using UnityEngine;

/// <summary>Awake calls Reset, which (re)initialises the component from skeletonDataAsset.</summary>
public class SkeletonRenderer : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;

	public virtual void Awake ()
	{
		Reset ();
	}

	/// <summary>Re-initialises from skeletonDataAsset (SkeletonAnimation makes a new AnimationState).</summary>
	public virtual void Reset ()
	{
	}
}
