// Stand-in for NGUI 3.x: UIDragDropItem (reacts to the drag messages UICamera sends).
using UnityEngine;

// OnDragStart -> OnDragDropStart; OnDrag(delta) moves the item; OnDragEnd ->
// OnDragDropRelease(UICamera.hoveredObject), which puts the item back where the drag started.
public class UIDragDropItem : MonoBehaviour
{
	bool mDragging;
	Vector3 mStartPos;

	protected virtual void OnDragDropStart()
	{
		mStartPos = transform.localPosition;
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
		transform.localPosition = mStartPos;
	}

	void OnDragStart()
	{
		if (!enabled || mDragging) return;
		mDragging = true;
		OnDragDropStart();
	}

	void OnDrag(Vector2 delta)
	{
		if (!mDragging) return;
		transform.localPosition = transform.localPosition + (Vector3)delta;
	}

	void OnDragEnd()
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(UICamera.hoveredObject);
	}
}
