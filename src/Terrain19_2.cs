/*
 * Board of the sliding-block puzzle. On every build (Start, and whenever UpdateNow is set) it spawns
 * one terrainObj piece per entry of blocks at the entry's cell: BlockValue19_2.index is the linear
 * cell number, column + row * hCount, of the block's first (left or top) cell. Each piece gets its
 * value and index and refreshes its look through UpdatePropety. GetItemByIndex finds the piece
 * covering a cell and MoveFromTo moves a piece to a new first cell.
 *
 * The default layout is an 8 by 6 board: columns 0 to 5 are the yard, and columns 6 and 7 are the
 * exit, open only on row 2, the hero's row, and closed elsewhere by hidden (showSp off) walls. The
 * hero escapes when its first cell reaches (6,2).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 华容道地图
/// </summary>
public class Terrain19_2 : BaseTerrain {

	public BlockValue19_2[] blocks = new BlockValue19_2[] {
		// 武功(主角): 第2行, 第1~2列
		NewValue(1 + 2 * 8, Block19_2.Direction.Horizontal, 2, true, true),
		// 挡住出口的竖条: 第3列, 第0~2行
		NewValue(3 + 0 * 8, Block19_2.Direction.Vertical, 3, false, true),
		// 挡住竖条的横条: 第4行, 第2~4列
		NewValue(2 + 4 * 8, Block19_2.Direction.Horizontal, 3, false, true),
		// 挡住横条的竖条: 第0列, 第3~4行
		NewValue(0 + 3 * 8, Block19_2.Direction.Vertical, 2, false, true),
		NewValue(4 + 0 * 8, Block19_2.Direction.Horizontal, 2, false, true),
		NewValue(5 + 3 * 8, Block19_2.Direction.Vertical, 2, false, true),
		// 出口两侧的隐藏墙
		NewValue(6 + 0 * 8, Block19_2.Direction.Vertical, 2, false, false),
		NewValue(7 + 0 * 8, Block19_2.Direction.Vertical, 2, false, false),
		NewValue(6 + 3 * 8, Block19_2.Direction.Vertical, 3, false, false),
		NewValue(7 + 3 * 8, Block19_2.Direction.Vertical, 3, false, false),
	};

	private List<Block19_2> items = new List<Block19_2>();

	public Terrain19_2()
	{
		// 默认布局的尺寸, 可在Inspector中修改
		hCount = 8;
		vCount = 6;
	}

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

	private static BlockValue19_2 NewValue(int index, Block19_2.Direction direction, int count, bool isHero, bool showSp)
	{
		BlockValue19_2 value = new BlockValue19_2();
		value.index = index;
		value.direction = direction;
		value.count = count;
		value.isHero = isHero;
		value.showSp = showSp;
		return value;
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
