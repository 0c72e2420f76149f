/*
 * Drag handling for a crystal tile: starting a drag highlights the dragged tile, brings it to the
 * front layer and hides this tile's contents; while moving, the tile under the pointer is
 * highlighted and the previous one cleared; on release over another tile it sends CystaluxSwitch
 * upward with source and target.
 */
using System;
using UnityEngine;

/// <summary>
/// 自定义彩虹晶石的拖动操作
/// </summary>
public class DragCystalux : EgoDragAndDrop {
	
	private Block13_1 thisBlock;
	private Block13_1 currentBlock;

	protected override void OnAwake()
	{
		base.OnAwake();
		thisBlock = this.gameObject.GetComponent<Block13_1>();
	}

	protected override void DragBegin(GameObject from)
	{
		base.DragBegin(from);
		
		Block13_1 block = from.GetComponent<Block13_1>();
		if (block)
		{
			block.SetSelected(true);
			block.SetToTop();
		}
		
		if (thisBlock) {
			thisBlock.SetShow(false);
		}
	}

	protected override void DragMove(GameObject from, GameObject to)
	{
		base.DragMove(from, to);

		if (to != null && !this.gameObject.Equals(to))
		{
			Block13_1 block = to.GetComponent<Block13_1>();
			if (block != null)
			{
				block.SetSelected(true);
			}
			// The old highlight is cleared only when the hovered tile changes, so the current one
			// stays lit across frames.
			if (currentBlock != block)
			{
				CleanSelected();
				currentBlock = block;
			}
		} else {
			CleanSelected();
		}
	}

	private void CleanSelected()
	{
		if (currentBlock != null)
		{
			currentBlock.SetSelected(false);
			currentBlock = null;
		}
	}

	protected override void DragEnd(GameObject from, GameObject to)
	{
		base.DragEnd(from, to);
		
		if (thisBlock) {
			thisBlock.SetShow(true);
		}
		
		if (to != null)
		{
			if (this.gameObject.Equals(to)) {
				return;
			}
			Block13_1 block = to.GetComponent<Block13_1>();
			
			if (block != null)
			{
				CystaluxMessage message = new CystaluxMessage();
				message.from = thisBlock;
				message.to = block;
				SendMessageUpwards ("CystaluxSwitch", message, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		CleanSelected();
	}
}
