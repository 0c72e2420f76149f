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
		if(Camera.main == null){
			return;
		}
		if(IsHit(GetWorldPos(fingerPos))){
			OnTapDown(fingerPos);
		}
	}

	/// <summary>
	/// 点中了自身的碰撞体
	/// </summary>
	private bool IsHit(Vector2 worldPos){
		Collider2D[] colliders = gameObject.GetComponents<Collider2D>();
		for(int i = 0, length = colliders.Length; i < length; i++){
			Collider2D c = colliders[i];
			if(c != null && c.enabled && c.OverlapPoint(worldPos)){
				return true;
			}
		}
		return false;
	}

	protected virtual void OnTapDown(Vector2 fingerPos){
		SendMessageUpwards("OnAreaClick", gameObject, SendMessageOptions.DontRequireReceiver);
	}

	protected Vector3 GetWorldPos(Vector2 screenPos){
		return EgoTool.GetWorldPos(screenPos);
	}
}
