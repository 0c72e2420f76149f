/*
 * Tap area: while enabled it listens to FingerGestures finger-down events and, when the touch lands
 * on one of its own enabled 2D colliders, calls OnTapDown with the screen position. The base
 * OnTapDown sends OnAreaClick(gameObject) upward for parents such as LoopActive, RotationScript or
 * DragSlide. GetWorldPos turns a screen position into a world position on the z = 0 plane.
 */
using UnityEngine;

/// <summary>
/// 点击区域
/// </summary>
public class MouseArea : BaseObject {

	protected override void OnEnable(){
		base.OnEnable();
		FingerGestures.OnFingerDown += FingerDownHandle;
	}

	protected override void OnDisable(){
		base.OnDisable();
		FingerGestures.OnFingerDown -= FingerDownHandle;
	}

	private void FingerDownHandle(int fingerIndex, Vector2 fingerPos){
		if(EgoTool.IsHitSelf(gameObject, fingerPos)){
			OnTapDown(fingerPos);
		}
	}

	protected virtual void OnTapDown(Vector2 fingerPos){
		SendMessageUpwards("OnAreaClick", gameObject, SendMessageOptions.DontRequireReceiver);
	}

	protected Vector3 GetWorldPos(Vector2 screenPos){
		return EgoTool.GetWorldPos(screenPos);
	}
}
