/*
 * Lays out a grid of hCount by vCount cells from parent's position, stepping size.x right and
 * size.y down per index, and converts between cell indices, world positions and 0 to 1 ratios. On
 * Start, and again whenever UpdateNow is set, it clears parent's children and instantiates
 * terrainObj per cell; subclasses can prepare in OnCreateHandle or replace CreatTerrain, returning
 * null to leave a cell empty.
 */
using UnityEngine;

/// <summary>
/// 格子类，用于规划地图格子，获取格子信息
/// </summary>
public class BaseTerrain : BaseObject {
	
	public GameObject terrainObj;
	public Transform parent;
	
	public bool UpdateNow = false;
	
	[Header("Size")]
	public Vector2 size = new Vector2(1, 1); //方格的尺寸
	public int hCount = 4; //方格数量的横行
	public int vCount = 4; //方格数量的纵行
	
	/**************************** LifeCycle *******************************/
	#region LifeCycle
	
	/// <summary>
	/// 执行初始化
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();

		if (parent == null) {
			parent = transform;
		}
		
		CreateTerrain();
	}
	
	/// <summary>
	/// 更新节点信息
	/// </summary>
	void Update () {
		// Setting UpdateNow, for example from the Inspector, rebuilds the grid once on the next
		// frame and then clears the flag.
		if (UpdateNow) {
			UpdateNow = false;
			CreateTerrain();
		}
	}
	
	#endregion

	/// <summary>
	/// 创建地图
	/// </summary>
	private void CreateTerrain ()
	{
		OnCreateHandle();
		//清除所有地图子节点
		EgoTool.CleanChildren(parent);
		
		for (int i = 0; i < hCount; i++) {
			for (int j = 0; j < vCount; j++) {
				GameObject terrain = CreatTerrain(i, j);
				if (terrain != null) {
					Vector2 pos = GetPosByIndex(i, j);
					terrain.transform.position = pos;
				}
			}
		}
	}
	
	/// <summary>
	/// 创建地图的前置操作
	/// </summary>
	protected virtual void OnCreateHandle () {
		
	}
	
	/// <summary>
	/// 创建地图节点
	/// </summary>
	protected virtual GameObject CreatTerrain (int i, int j) {
		if (terrainObj == null) {
			return null;
		}
		
		return EgoTool.Instance(terrainObj, parent);
	}
	
	/// <summary>
	/// 通过索引获取实际位置
	/// </summary>
	public Vector2 GetPosByIndex (EgoPoint2 point) {
		return GetPosByIndex((int)point.a, (int)point.b);
	}
	
	/// <summary>
	/// 通过索引获取实际位置
	/// </summary>
	public Vector2 GetPosByIndex (int i, int j) {
		// Rows grow downward: with parent at (0,0) and size (1,1), cell (2,3) sits at (2,-3).
		return new Vector2(parent.position.x + i * size.x, parent.position.y - j * size.y);
	}
	
	/// <summary>
	/// 通过坐标获取索引
	/// </summary>
	public EgoPoint2 GetIndexByPos (Vector3 pos) {
		// The result is not rounded, so a point inside a cell yields a fractional index.
		float i = (pos.x - parent.position.x) / size.x;
		float j = -(pos.y - parent.position.y) / size.y;
		return new EgoPoint2(i, j);
	}
	
	
	public EgoPoint2 GetIndexFromRatio(EgoPoint2 ratio)
	{
		EgoPoint2 index = new EgoPoint2();
		// Each axis is split into equal bands; with hCount 4, ratio 0.6 gives 0.6 / 0.25 = 2.4,
		// truncated to 2. A ratio of exactly 1 would give 4, which the clamp below turns into 3.
		index.a = (int) (ratio.a / (1f / hCount));
		index.b = (int) (ratio.b / (1f / vCount));
		if (index.a > hCount - 1) {
			index.a = hCount - 1;
		}
		if (index.b > vCount - 1) {
			index.b = vCount - 1;
		}
		return index;
	}
}
