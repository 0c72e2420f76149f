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
		if(IsHit(startPos)){
			OnEgoSwipe(startPos, direction, velocity);
		}
	}

	private void OnFingerTapHandle(int fingerIndex, Vector2 fingerPos, int tapCount){
		if(IsHit(fingerPos)){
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

	/// <summary>
	/// 屏幕坐标是否点中了自身的碰撞体
	/// </summary>
	private bool IsHit(Vector2 screenPos){
		Camera camera = Camera.main;
		if(camera == null){
			return false;
		}
		Vector3 worldPos = camera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0));
		Collider2D c = GetComponent<Collider2D>();
		return c != null && c.enabled && c.OverlapPoint(worldPos);
	}
}
