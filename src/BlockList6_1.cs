/*
 * Builds the light-flipping board: each created cell takes its initial lit state from states in
 * creation order and learns its grid position. A tap flips that cell and its four orthogonal
 * neighbours, skipping those beyond the edge, then sends BlockListChanged upward; IsAllRight is
 * true only when every cell is lit.
 */
using UnityEngine;

public class BlockList6_1 : InstanceList {
	
	public bool[] states;
	
	private int index;
	
	protected override void ReadyCreat ()
	{
		base.ReadyCreat ();
		// Reset before each build so states is read from its first entry again.
		index = 0;
	}
	
	protected override void IsCreated (GameObject obj, int i, int j)
	{
		base.IsCreated (obj, i, j);
		
		obj.name = "Block" + index;
		bool status = states[index];
		
		Block6_1 block = obj.GetComponent<Block6_1>();
		block.isLight = status;
		block.hIndex = i;
		block.vIndex = j;
		
		index++;
	}
	
	private void OnBlockClick (Vector2 index)
	{
		int i = (int) index.x;
		int j = (int) index.y;
		
		GameObject left = GetGameObject(i - 1, j);
		GameObject right = GetGameObject(i + 1, j);
		GameObject top = GetGameObject(i, j - 1);
		GameObject bottom = GetGameObject(i, j + 1);
		GameObject center = GetGameObject(i, j);
		
		Flip(left);
		Flip(right);
		Flip(top);
		Flip(bottom);
		Flip(center);
		
		SendMessageUpwards("BlockListChanged", SendMessageOptions.DontRequireReceiver);
	}
	
	private void Flip (GameObject obj)
	{
		if (obj == null) {
			return;
		}
		Block6_1 block = obj.GetComponent<Block6_1>();
		block.Flip();
	}
	
	public bool IsAllRight ()
	{
		GameObject obj;
		for (int i = 0, length = instances.GetLength(0); i < length; i++) {
			for (int j = 0, lengthJ = instances.GetLength(1); j < lengthJ; j++) {
				obj = instances[i, j];
				Block6_1 block = obj.GetComponent<Block6_1>();
				if (!block.isLight) {
					return false;
				}
			}
		}
		return true;
	}
}
