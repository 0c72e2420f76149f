/*
 * Grid drag puzzle on a terrain. A drag can start only on an item flagged as head or child. While
 * dragging, the item follows the pointer inside its cell, or steps into an empty cell one row or
 * one column away. Pointer ratios are turned into grid indices by terrainList. Ending a drag hands
 * the item to quetzalList.UpdatePos and redraws the line, and OnQuetzalChanged unlocks when
 * quetzalList.CheckRight passes.
 */
using UnityEngine;
/// <summary>
/// Terrain Game in drone game
/// </summary>
public class Game7_1 : BaseMiniGame 
{
	public QuetzalTerrain terrainList;
	public QuetzalList quetzalList;

	private QuetzalItem dragItem;

	void OnQuetzalDragStart(EgoPoint2 ratio)
	{
		EgoPoint2 index = GetIndex(ratio);

		QuetzalItem curItem = quetzalList.GetItemByIndex(index);

		if(curItem!=null)
		{
			if(curItem.isHead || curItem.isChild)
			{
				dragItem = curItem;
			}
			else
			{
				dragItem = null;
			}
		}
		else
		{
			dragItem = null;
		}
	}
	void OnQuetzalDragMove(QuetzaLParam param)
	{
		if(dragItem==null)
		{
			return;
		}

		EgoPoint2 ratio = param.ratio;
		EgoPoint2 oldIndex = dragItem.index;
		EgoPoint2 index = GetIndex(ratio);

		// Offsets are absolute cell distances; going from (2,3) to (3,3) gives 1 and 0, the only
		// kind of step that can move the item.
		int xOffset = (int)Mathf.Abs(index.a-oldIndex.a);
		int yOffset = (int)Mathf.Abs(index.b-oldIndex.b);

		if(xOffset==0&&yOffset==0)
		{
			dragItem.transform.position = param.pos;
			quetzalList.ReDrawLine();
		}
		else if(xOffset==1&&yOffset==1)
		{
			//跳过不再继续
		}
		else if(xOffset>1||yOffset>1)
		{
			//移动的距离太远
		}
		else 
		{
			QuetzalItem curItem = quetzalList.GetItemByIndex(index);
			// An occupied target cell blocks the move, and the item is not repositioned.
			if(curItem==null)
			{
				dragItem.transform.position = param.pos;
				quetzalList.MoveFromTo(oldIndex,index,false);
			}
		}
	}
	void OnQuetzalDragEnd()
	{
		if(dragItem!=null)
		{
			quetzalList.UpdatePos(dragItem);
			quetzalList.ReDrawLine();
		}
		dragItem = null;
	}

	Vector2 GetPos(EgoPoint2 index)
	{
		return terrainList.GetPosByIndex((int)index.a,(int)index.b);
	}
	EgoPoint2 GetIndex(EgoPoint2 ratio)
	{
		return terrainList.GetIndexFromRatio(ratio);
	}

	void OnQuetzalChanged()
	{
		if(quetzalList.CheckRight())
		{
			UnLock();
		}
	}
}
