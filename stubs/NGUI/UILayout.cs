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

// Lays the active children out in one row, sorted by name, each cell as wide as the child's widget
// (100 without one).
public class UITable : NGUILayout
{
	public override void Reposition()
	{
		float x = 0f;
		foreach (Transform child in SortedActiveChildren())
		{
			UIWidget w = child.GetComponent<UIWidget>();
			child.localPosition = new Vector3(x, 0f, child.localPosition.z);
			x += w != null ? w.width : 100;
		}
	}
}

public class UIRoot : MonoBehaviour
{
	// The virtual screen height the UI is laid out for.
	public int manualHeight = 720;
}
