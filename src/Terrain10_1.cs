/*
 * Places ten typed blocks on fixed grid cells when the object wakes, and lets callers find a block
 * by cell and move it elsewhere. Each move is handed to the block's own MoveTo with the shared
 * terrain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Terrain10_1 : BaseObject {

    public BaseTerrain terrain;
	public GameObject[] terrainObj;
    public Transform parent;

	List<Block10_1Item> itemList = new List<Block10_1Item>();

    protected override void OnAwake()
    {
        base.OnAwake();

		EgoTool.CleanChildren (parent);

		CreateState (0, 0, Block10_1State.AllRound);
		CreateState (2, 0, Block10_1State.NotRound);
		CreateState (1, 1, Block10_1State.HRound);
		CreateState (2, 1, Block10_1State.AllRound_Disable);
		CreateState (3, 1, Block10_1State.NotRound);
		CreateState (0, 2, Block10_1State.NotRound);
		CreateState (1, 2, Block10_1State.AllRound_Disable);
		CreateState (2, 2, Block10_1State.HRound);
		CreateState (1, 3, Block10_1State.NotRound);
		CreateState (3, 3, Block10_1State.AllRound);
    }

	void CreateState(int i, int j, Block10_1State state) {
		// The prefab is picked by the state's numeric value, so terrainObj must hold one prefab
		// per state, in the enum's order.
		GameObject itemObj = EgoTool.Instance (terrainObj[(int)state], parent);
		Block10_1Item item = itemObj.GetComponent<Block10_1Item> ();
		item.state = state;
		item.MoveTo (i, j, terrain);

		itemList.Add (item);
	}

	//Block10_1Item
	public bool MoveFromTo(EgoPoint2 from, EgoPoint2 to) {
		Block10_1Item item = GetItemByIndex(from);
		if (item != null) {
			UpdateTo(item, to);
			return true;
		}

		return false;
	}


	//Block10_1Item
	public Block10_1Item GetItemByIndex(EgoPoint2 index) {
		foreach (Block10_1Item item in itemList) {
			if (item.index.Equals (index)) {
				return item;
			}
		}

		return null;
	}

	public void UpdateTo(Block10_1Item item, EgoPoint2 to) {
		// Point coordinates are cast to int, so fractional values are truncated toward zero.
		UpdateTo (item, (int)to.a, (int)to.b);
    }

	public void UpdateTo(Block10_1Item item, int i, int j) {
		item.MoveTo (i, j, terrain);
	}

	public EgoPoint2 GetIndexFromRatio(EgoPoint2 ratio) {
		return terrain.GetIndexFromRatio (ratio);
	}

	/// <summary>
	/// Exposes the live list, not a copy, so a caller that changes it changes the level's blocks.
	/// </summary>
	public List<Block10_1Item> ItemList {
		get { return this.itemList; }
	}
}
