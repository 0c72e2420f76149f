/*
 * Grid piece that records its cell index and snaps instantly to that cell's terrain position.
 */
using UnityEngine;

public class Block10_1Item : BaseObject {
	
	[HideInInspector]
	public EgoPoint2 index;

	[HideInInspector]
	public Block10_1State state;

	public void MoveTo (int i, int j, BaseTerrain terrain)
	{
		index.a = i;
		index.b = j;
		transform.position = terrain.GetPosByIndex(i, j);
	}
}
