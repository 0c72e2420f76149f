/*
 * Builds the switch board, giving each cell a sequential index and an initial state from states,
 * with cells past the end of states starting off. It forwards each tap as BlockListChanged, and
 * IsRight compares every cell's on state with answers at that cell's index.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockList9_1 : InstanceList {
	
	public bool[] states;
	
	private int index;
	private List<Block9_1> blocks;
	
	protected override void ReadyCreat ()
	{
		base.ReadyCreat ();
		index = 0;
		
		// A fresh list per build, so Blocks holds only the current cells.
		blocks = new List<Block9_1>();
	}
	
	protected override void IsCreated (GameObject obj, int i, int j)
	{
		base.IsCreated (obj, i, j);
		
		obj.name = "Block" + index;
		bool status = index <= states.Length - 1? states[index] : false;
		
		Block9_1 block = obj.GetComponent<Block9_1>();
		block.index = index;
		block.turnOnAtStart = status;
		
		blocks.Add(block);
		
		index++;
	}
	
	private void OnBlockClick (int index)
	{
		SendMessageUpwards("BlockListChanged", SendMessageOptions.DontRequireReceiver);
	}
	
	public bool IsRight (bool[] answers)
	{
		GameObject obj;
		for (int i = 0, length = instances.GetLength(0); i < length; i++) {
			for (int j = 0, lengthJ = instances.GetLength(1); j < lengthJ; j++) {
				obj = instances[i, j];
				Block9_1 block = obj.GetComponent<Block9_1>();
				bool state = answers[block.index];
				if (block.IsTurnOn != state) {
					return false;
				}
			}
		}
		return true;
	}
	
	public List<Block9_1> Blocks {
		get { return blocks; }
	}
}
