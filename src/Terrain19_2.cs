/*
 * Board of the sliding-block puzzle. On every build (Start, and whenever UpdateNow is set) it spawns
 * one terrainObj piece per entry of blocks at the entry's cell: BlockValue19_2.index is the linear
 * cell number, column + row * hCount, of the block's first (left or top) cell. Each piece gets its
 * value and index and refreshes its look through UpdatePropety. GetItemByIndex finds the piece
 * covering a cell and MoveFromTo moves a piece to a new first cell.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 华容道地图
/// </summary>
public class Terrain19_2 : BaseTerrain {

	public BlockValue19_2[] blocks;

	private List<Block19_2> items = new List<Block19_2>();

	/**************************** Create *******************************/
	#region Create

	protected override void OnCreateHandle()
	{
		base.OnCreateHandle();
		// 旧的块在CleanChildren中销毁
		items.Clear();
	}

	protected override GameObject CreatTerrain(int i, int j)
	{
		if (terrainObj == null || blocks == null) {
			return null;
		}

		BlockValue19_2 value = null;
		int cell = i + j * hCount;
		for (int k = 0; k < blocks.Length; k++) {
			if (blocks[k] != null && blocks[k].index == cell) {
				value = blocks[k];
				break;
			}
		}
		if (value == null) {
			return null;
		}

		GameObject obj = EgoTool.Instance(terrainObj, parent);
		Block19_2 item = obj.GetComponent<Block19_2>();
		if (item != null) {
			item.value = value;
			item.index = new EgoPoint2(i, j);
			item.UpdatePropety();
			items.Add(item);
		}
		return obj;
	}

	#endregion

	/**************************** Public *******************************/
	#region Public

	/// <summary>
	/// 获取占据该格子的块, 没有则为null
	/// </summary>
	public Block19_2 GetItemByIndex(EgoPoint2 index)
	{
		for (int i = 0, length = items.Count; i < length; i++) {
			Block19_2 item = items[i];
			if (item != null && item.Contain(index)) {
				return item;
			}
		}
		return null;
	}

	/// <summary>
	/// 把块移动到新的格子(首格)
	/// </summary>
	public void MoveFromTo(Block19_2 item, EgoPoint2 to, bool refreshPos)
	{
		if (item == null) {
			return;
		}
		item.index = to;
		if (refreshPos) {
			item.MoveTo(GetPosByIndex(to));
		}
	}

	#endregion
}
