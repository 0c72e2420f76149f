// Stand-in for NGUI 3.x: UIGrid, UITable and UIRoot (child layout and the UI root's height).
using System.Collections.Generic;
using UnityEngine;

// What the grid and the table share: they lay the active children out, sorted by name (ordinal),
// once in Start and again on the next Update after repositionNow is set.
public abstract class NGUILayout : MonoBehaviour
{
	// Set to lay the children out again on the next Update.
	public bool repositionNow = false;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	public abstract void Reposition();

	protected List<Transform> SortedActiveChildren()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child != null && child.gameObject.activeSelf) list.Add(child);
		}
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
}

// Lays the active children out in cells, sorted by name: rows of maxPerLine (0 = one row), each
// filled left to right, one below the other.
public class UIGrid : NGUILayout
{
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;

	public override void Reposition()
	{
		List<Transform> children = SortedActiveChildren();
		for (int i = 0; i < children.Count; i++)
		{
			int line = maxPerLine > 0 ? i / maxPerLine : 0;
			int slot = maxPerLine > 0 ? i % maxPerLine : i;
			Transform child = children[i];
			float z = child.localPosition.z;
			child.localPosition = new Vector3(slot * cellWidth, -line * cellHeight, z);
		}
	}
}

// Lays the active children out in a table, sorted by name: columns per row (0 = one row), each
// cell as large as the child's widget (100 x 100 without one) plus padding on each side.
public class UITable : NGUILayout
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;

	public override void Reposition()
	{
		List<Transform> children = SortedActiveChildren();
		float x = 0f, y = 0f, rowHeight = 0f;
		int column = 0;
		for (int i = 0; i < children.Count; i++)
		{
			Transform child = children[i];
			UIWidget w = child.GetComponent<UIWidget>();
			float cw = (w != null ? w.width : 100) + padding.x * 2f;
			float ch = (w != null ? w.height : 100) + padding.y * 2f;
			child.localPosition = new Vector3(x, y, child.localPosition.z);
			x += cw;
			if (ch > rowHeight) rowHeight = ch;
			if (columns > 0 && ++column >= columns)
			{
				column = 0;
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}
}

public class UIRoot : MonoBehaviour
{
	// The virtual screen height the UI is laid out for.
	public int manualHeight = 720;
}
