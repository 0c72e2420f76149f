/*
 * Puzzle piece that stores its cell index and moves to that cell, either gliding from its current
 * position with an NGUI TweenPosition or jumping instantly; overloads without byEffect glide.
 */
using UnityEngine;

public class ChessmanItem : BaseObject {
	
	[HideInInspector]
	public EgoPoint2 index;
	
	public TweenPosition tweenPos;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		
		// World space is needed because the tween's endpoints come from transform.position and
		// terrain world positions.
		tweenPos.worldSpace = true;
	}

	public void MoveTo (EgoPoint2 i, BaseTerrain terrain)
	{
		MoveTo ((int) i.a, (int) i.b, terrain);
	}
	
	public void MoveTo (EgoPoint2 i, BaseTerrain terrain, bool byEffect)
	{
		MoveTo ((int) i.a, (int) i.b, terrain, byEffect);
	}

	public void MoveTo (int i, int j, BaseTerrain terrain)
	{
		MoveTo (i, j, terrain, true);
	}
	
	public void MoveTo (int i, int j, BaseTerrain terrain, bool byEffect)
	{
		index.a = i;
		index.b = j;
		
		tweenPos.enabled = false;
		
		if (byEffect) {
			tweenPos.from = transform.position;
			tweenPos.to = terrain.GetPosByIndex(i, j);
			tweenPos.ResetToBeginning();
			tweenPos.Play(true);
		} else {
			transform.position = terrain.GetPosByIndex(i, j);
		}
	}
}
