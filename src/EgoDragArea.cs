/*
 * Drag area: while enabled it listens to the FingerGestures finger events. A touch that starts on
 * its own 2D collider drives OnTapDown, OnTapUp and OnTapClick, and a drag that starts there drives
 * OnEgoDragBegin, OnEgoDragMove and OnEgoDragEnd, all with screen positions. The collider's box is
 * the area's rectangle: GetRatioByPos turns a world position into 0 to 1 ratios with (0,0) at the
 * top-left, RestricInRect clamps a world position into the rectangle, and RefreshRestric re-reads
 * the box after the area moved.
 */
using UnityEngine;

/// <summary>
/// 拖动区域
/// </summary>
public class EgoDragArea : BaseObject {

	private int touchFinger = -1; //按下时点中本区域的手指
	private int dragFinger = -1; //在本区域开始拖动的手指

	private float minX, maxX, minY, maxY; //限制区域(世界坐标)

	/**************************** LifeCycle *******************************/
	#region LifeCycle

	protected override void OnEnable(){
		base.OnEnable();
		touchFinger = -1;
		dragFinger = -1;
		RefreshRestric();
		FingerGestures.OnFingerDown += OnFingerDownHandle;
		FingerGestures.OnFingerUp += OnFingerUpHandle;
		FingerGestures.OnFingerTap += OnFingerTapHandle;
		FingerGestures.OnFingerDragBegin += OnFingerDragBeginHandle;
		FingerGestures.OnFingerDragMove += OnFingerDragMoveHandle;
		FingerGestures.OnFingerDragEnd += OnFingerDragEndHandle;
	}

	protected override void OnDisable(){
		base.OnDisable();
		FingerGestures.OnFingerDown -= OnFingerDownHandle;
		FingerGestures.OnFingerUp -= OnFingerUpHandle;
		FingerGestures.OnFingerTap -= OnFingerTapHandle;
		FingerGestures.OnFingerDragBegin -= OnFingerDragBeginHandle;
		FingerGestures.OnFingerDragMove -= OnFingerDragMoveHandle;
		FingerGestures.OnFingerDragEnd -= OnFingerDragEndHandle;
		touchFinger = -1;
		dragFinger = -1;
	}

	#endregion

	/**************************** FingerGestures *******************************/
	#region FingerGestures

	private void OnFingerDownHandle(int fingerIndex, Vector2 fingerPos){
		if(!EgoTool.IsHitSelf(gameObject, fingerPos)){
			return;
		}
		touchFinger = fingerIndex;
		RefreshRestric();
		OnTapDown(fingerPos);
	}

	private void OnFingerUpHandle(int fingerIndex, Vector2 fingerPos, float timeHeldDown){
		if(touchFinger != fingerIndex){
			return;
		}
		touchFinger = -1;
		OnTapUp(fingerPos, timeHeldDown);
	}

	private void OnFingerTapHandle(int fingerIndex, Vector2 fingerPos, int tapCount){
		// 点击在抬起前后都可能到达，抬起后按位置判断
		if(touchFinger == fingerIndex || EgoTool.IsHitSelf(gameObject, fingerPos)){
			OnTapClick(fingerPos, tapCount);
		}
	}

	private void OnFingerDragBeginHandle(int fingerIndex, Vector2 fingerPos, Vector2 startPos){
		if(dragFinger != -1){
			return;
		}
		if(touchFinger != fingerIndex && !EgoTool.IsHitSelf(gameObject, startPos)){
			return;
		}
		dragFinger = fingerIndex;
		OnEgoDragBegin(fingerPos, startPos);
	}

	private void OnFingerDragMoveHandle(int fingerIndex, Vector2 fingerPos, Vector2 delta){
		if(dragFinger != fingerIndex){
			return;
		}
		OnEgoDragMove(fingerPos, delta);
	}

	private void OnFingerDragEndHandle(int fingerIndex, Vector2 fingerPos){
		if(dragFinger != fingerIndex){
			return;
		}
		dragFinger = -1;
		OnEgoDragEnd(fingerPos);
	}

	#endregion

	/**************************** Virtuals *******************************/
	#region Virtuals

	protected virtual void OnTapDown(Vector2 fingerPos)
	{ }

	protected virtual void OnTapUp(Vector2 fingerPos, float timeHeldDown)
	{ }

	protected virtual void OnTapClick(Vector2 fingerPos, int tapCount)
	{ }

	protected virtual void OnEgoDragBegin(Vector2 fingerPos, Vector2 startPos)
	{ }

	protected virtual void OnEgoDragMove(Vector2 fingerPos, Vector2 delta)
	{ }

	protected virtual void OnEgoDragEnd(Vector2 fingerPos)
	{ }

	#endregion

	/**************************** Helpers *******************************/
	#region Helpers

	/// <summary>
	/// 屏幕坐标转世界坐标(z = 0)
	/// </summary>
	protected Vector3 GetWorldPos(Vector2 screenPos){
		return EgoTool.GetWorldPos(screenPos);
	}

	/// <summary>
	/// 世界坐标在区域内的比例, 左上角为(0,0), 右下角为(1,1)
	/// </summary>
	protected EgoPoint2 GetRatioByPos(Vector2 worldPos){
		EgoPoint2 ratio = new EgoPoint2();
		float width = maxX - minX;
		float height = maxY - minY;
		ratio.a = width > 0 ? Mathf.Clamp01((worldPos.x - minX) / width) : 0;
		ratio.b = height > 0 ? Mathf.Clamp01((maxY - worldPos.y) / height) : 0;
		return ratio;
	}

	/// <summary>
	/// 重新计算限制区域(碰撞体的矩形)
	/// </summary>
	protected void RefreshRestric(){
		Collider2D c = GetComponent<Collider2D>();
		if(c == null){
			Vector3 p = transform.position;
			minX = maxX = p.x;
			minY = maxY = p.y;
			return;
		}
		Bounds b = c.bounds;
		minX = b.min.x;
		maxX = b.max.x;
		minY = b.min.y;
		maxY = b.max.y;
	}

	/// <summary>
	/// 把世界坐标限制在区域内
	/// </summary>
	protected void RestricInRect(ref Vector2 pos){
		pos.x = Mathf.Min(Mathf.Max(pos.x, minX), maxX);
		pos.y = Mathf.Min(Mathf.Max(pos.y, minY), maxY);
	}

	#endregion
}
