/*
 * Swipe and tap input: while enabled it listens to FingerGestures swipes and taps. A swipe whose
 * start lies on its own 2D collider calls OnEgoSwipe with that start position, the direction and
 * the velocity; a tap on the collider calls OnTapClick. Positions are screen positions.
 */
using UnityEngine;

/// <summary>
/// 滑动和点击输入
/// </summary>
public class EgoDragInput : BaseObject {

	/**************************** LifeCycle *******************************/
	#region LifeCycle

	protected override void OnEnable(){
		base.OnEnable();
		FingerGestures.OnFingerSwipe += OnFingerSwipeHandle;
		FingerGestures.OnFingerTap += OnFingerTapHandle;
	}

	protected override void OnDisable(){
		base.OnDisable();
		FingerGestures.OnFingerSwipe -= OnFingerSwipeHandle;
		FingerGestures.OnFingerTap -= OnFingerTapHandle;
	}

	#endregion

	/**************************** FingerGestures *******************************/
	#region FingerGestures

	private void OnFingerSwipeHandle(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity){
		if(EgoTool.IsHitSelf(gameObject, startPos)){
			OnEgoSwipe(startPos, direction, velocity);
		}
	}

	private void OnFingerTapHandle(int fingerIndex, Vector2 fingerPos, int tapCount){
		if(EgoTool.IsHitSelf(gameObject, fingerPos)){
			OnTapClick(fingerPos, tapCount);
		}
	}

	#endregion

	/**************************** Virtuals *******************************/
	#region Virtuals

	protected virtual void OnEgoSwipe(Vector2 fingerPos, FingerGestures.SwipeDirection direction, float velocity)
	{ }

	protected virtual void OnTapClick(Vector2 fingerPos, int tapCount)
	{ }

	#endregion
}
