// Stand-in for NGUI 3.x: UIDragDropItem (reacts to the drag messages UICamera sends).
using UnityEngine;

// OnDragStart -> OnDragDropStart; OnDragEnd ->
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

	void OnDragEnd()
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(UICamera.hoveredObject);
	}
}
