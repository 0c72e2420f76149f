/*
 * Drag and drop between objects: while enabled it listens to the FingerGestures drag events. The
 * object picked under the drag's start position must be this object or one of its children; it
 * becomes "from" and DragBegin runs. Every move calls DragMove with the object picked under the
 * finger now ("to", null over nothing, possibly this very object), and the release calls DragEnd
 * with the object under the finger at that moment. Picking tests enabled 2D colliders; when
 * several overlap, objects that are drag-and-drop items themselves win, then the one whose centre
 * is nearest.
 */
using UnityEngine;

/// <summary>
/// 拖放操作
/// </summary>
public class EgoDragAndDrop : BaseObject {

	private int dragFinger = -1; //正在拖动的手指
	private GameObject dragFrom; //开始拖动时点中的物体

	/**************************** LifeCycle *******************************/
	#region LifeCycle

	protected override void OnEnable(){
		base.OnEnable();
		FingerGestures.OnFingerDragBegin += OnFingerDragBeginHandle;
		FingerGestures.OnFingerDragMove += OnFingerDragMoveHandle;
		FingerGestures.OnFingerDragEnd += OnFingerDragEndHandle;
	}

	protected override void OnDisable(){
		base.OnDisable();
		FingerGestures.OnFingerDragBegin -= OnFingerDragBeginHandle;
		FingerGestures.OnFingerDragMove -= OnFingerDragMoveHandle;
		FingerGestures.OnFingerDragEnd -= OnFingerDragEndHandle;
		dragFinger = -1;
		dragFrom = null;
	}

	#endregion

	/**************************** FingerGestures *******************************/
	#region FingerGestures

	private void OnFingerDragBeginHandle(int fingerIndex, Vector2 fingerPos, Vector2 startPos){
		if(dragFinger != -1){
			return;
		}
		GameObject picked = PickObject(startPos);
		if(picked == null || !IsSelfOrChild(picked.transform)){
			return;
		}
		dragFinger = fingerIndex;
		dragFrom = picked;
		DragBegin(dragFrom);
	}

	private void OnFingerDragMoveHandle(int fingerIndex, Vector2 fingerPos, Vector2 delta){
		if(dragFinger != fingerIndex){
			return;
		}
		DragMove(dragFrom, PickObject(fingerPos));
	}

	private void OnFingerDragEndHandle(int fingerIndex, Vector2 fingerPos){
		if(dragFinger != fingerIndex){
			return;
		}
		GameObject from = dragFrom;
		dragFinger = -1;
		dragFrom = null;
		DragEnd(from, PickObject(fingerPos));
	}

	#endregion

	/**************************** Virtuals *******************************/
	#region Virtuals

	protected virtual void DragBegin(GameObject from)
	{ }

	protected virtual void DragMove(GameObject from, GameObject to)
	{ }

	protected virtual void DragEnd(GameObject from, GameObject to)
	{ }

	#endregion

	/**************************** Helpers *******************************/
	#region Helpers

	private bool IsSelfOrChild(Transform t){
		while(t != null){
			if(t == transform){
				return true;
			}
			t = t.parent;
		}
		return false;
	}

	/// <summary>
	/// 拾取屏幕坐标下的物体
	/// </summary>
	private static GameObject PickObject(Vector2 screenPos){
		if(Camera.main == null){
			return null;
		}
		Vector3 worldPos = EgoTool.GetWorldPos(screenPos);
		UnityEngine.Object[] objs = UnityEngine.Object.FindObjectsOfType(typeof(Collider2D));
		GameObject best = null;
		bool bestIsItem = false;
		float bestDist = 0;
		for(int i = 0, length = objs.Length; i < length; i++){
			Collider2D c = objs[i] as Collider2D;
			if(c == null || !c.enabled || !c.OverlapPoint(worldPos)){
				continue;
			}
			bool isItem = c.GetComponent<EgoDragAndDrop>() != null;
			Vector3 center = c.transform.position;
			float dx = center.x - worldPos.x;
			float dy = center.y - worldPos.y;
			float dist = dx * dx + dy * dy;
			if(best == null || (isItem && !bestIsItem) || (isItem == bestIsItem && dist < bestDist)){
				best = c.gameObject;
				bestIsItem = isItem;
				bestDist = dist;
			}
		}
		return best;
	}

	#endregion
}
