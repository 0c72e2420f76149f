/*
 * Builds a chain of coloured pieces on the grid and links each piece to the next through parent
 * and child references. A move goes through MoveFromTo: the moved piece takes its new cell, then
 * the pieces behind it step into the cells just left. After that the linking lines are redrawn and
 * OnQuetzalChanged is sent up the hierarchy. Each piece's sprite shows whether its colour matches
 * its cell, and CheckRight reports whether every piece matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuetzalList : BaseObject {

	public QuetzalTerrain terrain;
	public GameObject terrainObj;
	public Transform parent;

	public DrawLine drawLine;

	List<QuetzalItem> itemList = new List<QuetzalItem>();

	/***************************************************************************/
	//Update
	/***************************************************************************/
	protected override void OnStart() {
		base.OnStart();
		OnCreate();
	}

	/// <summary>
	/// Lays out nine pieces from (0,0) across to (2,0), up to (2,3), then over and down to (3,1).
	/// The first piece is the head and the last is the red tail.
	/// </summary>
	void OnCreate() {
		EgoTool.CleanChildren(parent);

		EgoPoint2 p1 = new EgoPoint2(0, 0);
		EgoPoint2 p2 = new EgoPoint2(1, 0);
		EgoPoint2 p3 = new EgoPoint2(2, 0);
		EgoPoint2 p4 = new EgoPoint2(2, 1);
		EgoPoint2 p5 = new EgoPoint2(2, 2);
		EgoPoint2 p6 = new EgoPoint2(2, 3);
		EgoPoint2 p7 = new EgoPoint2(3, 3);
		EgoPoint2 p8 = new EgoPoint2(3, 2);
		EgoPoint2 p9 = new EgoPoint2(3, 1);

		QuetzalItem node1 = CreateItem(p1, QuetzalState.Blue, null, true, false);
		QuetzalItem node2 = CreateItem(p2, QuetzalState.Blue, node1, false, false);
		QuetzalItem node3 = CreateItem(p3, QuetzalState.Blue, node2, false, false);
		QuetzalItem node4 = CreateItem(p4, QuetzalState.Blue, node3, false, false);
		QuetzalItem node5 = CreateItem(p5, QuetzalState.Blue, node4, false, false);
		QuetzalItem node6 = CreateItem(p6, QuetzalState.Blue, node5, false, false);
		QuetzalItem node7 = CreateItem(p7, QuetzalState.Blue, node6, false, false);
		QuetzalItem node8 = CreateItem(p8, QuetzalState.Blue, node7, false, false);
		CreateItem(p9, QuetzalState.Red, node8, false, true);

		OnListChanged ();
    }

	private QuetzalItem CreateItem(EgoPoint2 index, QuetzalState state, QuetzalItem parent, bool isHead, bool isChild) {
		GameObject itemObj = EgoTool.Instance (terrainObj, this.parent);
		QuetzalItem item = itemObj.GetComponent<QuetzalItem> ();
		item.index = index;
		item.parent = parent;

		// A child link is only set when the child is created, so pieces must be created from head
		// to tail.
		if (parent != null)
			parent.child = item;

		item.state = state;
		item.isHead = isHead;
		item.isChild = isChild;
		// Index is already set, so UpdateTo copies it into oldIndex too, and a new piece starts
		// with both equal.
		UpdateTo (item, index);
		itemList.Add (item);

		return item;
	}

	private void OnListChanged() {
		ReDrawLine ();
		SendMessageUpwards ("OnQuetzalChanged", SendMessageOptions.DontRequireReceiver);
	}

	public void ReDrawLine() {
		// Lines are rebuilt from scratch each time, one black segment per piece that has a child,
		// so the tail draws none.
		drawLine.Clean ();
		foreach (QuetzalItem item in itemList) { 
			if (item.child != null) {
				Vector2 from = item.transform.position;
				Vector2 to = item.child.transform.position;

				DrawLineVO line = new DrawLineVO ();
				line.from = from;
				line.to = to;
				line.color = Color.black;

				drawLine.DrawLineBy (line);
			}
		}
	}

	//QuetzalItem
	public bool MoveFromTo(EgoPoint2 from, EgoPoint2 to, bool refreshPos) {
		QuetzalItem item = GetItemByIndex(from);
		if (item != null) {
			// With refreshPos false, the dragged piece keeps its screen position and only its
			// index and sprite change. The followers moved by UpdateExpect are always
			// repositioned.
			UpdateTo(item, to, refreshPos);
			UpdateExpect(item);
			OnListChanged();

			return true;
		}

		return false;
	}


	//QuetzalItem
	public QuetzalItem GetItemByIndex(EgoPoint2 index) {
		foreach (QuetzalItem item in itemList) {
			if (item.index.Equals (index)) {
				return item;
			}
		}

		return null;
	}

	/// <summary>
	/// Walks away from the moved end, and each piece takes the cell its neighbour held before that
	/// neighbour moved. This only works in this order, because the neighbour's oldIndex was set by
	/// its own UpdateTo one step earlier. Example: the head moves from (0,0) to (0,1), node2 goes
	/// from (1,0) to (0,0), then node3 from (2,0) to (1,0). A moved piece that is neither head nor
	/// tail drags no others.
	/// </summary>
	void UpdateExpect(QuetzalItem moved) {
		if (moved.isHead) {
			for (QuetzalItem item = moved.child; item != null; item = item.child)
				UpdateTo (item, item.parent.oldIndex);
		} else if (moved.isChild) {
			for (QuetzalItem item = moved.parent; item != null; item = item.parent)
				UpdateTo (item, item.child.oldIndex);
		}
	}

	void UpdateTo(QuetzalItem item, EgoPoint2 to) {
		UpdateTo (item, to, true);

    }

	void UpdateTo(QuetzalItem item, EgoPoint2 to, bool refreshPos) {
		// oldIndex must be saved before index changes, because UpdateExpect reads it to place the
		// next piece.
		item.oldIndex = item.index;
		item.index = to;
		item.UpdateSp(CheckItemRight(item));

		if (refreshPos) {
			UpdatePos (item);
		}
	}

	public void UpdatePos(QuetzalItem item) {
		item.MoveTo (terrain.GetPosByIndex (item.index));
	}

	public bool CheckRight() {
		foreach (QuetzalItem item in itemList) {
			if(!CheckItemRight(item))
				return false;
		}
		return true;
	}

	/// <summary>
	/// A piece counts as right when its colour equals the terrain state of its current cell.
	/// </summary>
	bool CheckItemRight(QuetzalItem item) {
		QuetzalState state = terrain.GetTerrainState (item.index);
		return item.state.Equals (state);
	}
}
