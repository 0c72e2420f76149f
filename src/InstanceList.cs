/*
 * Builds a grid of hCount by vCount copies of prefab under parent in Start (after every Awake, so
 * restores done in Awake are seen). Cell (i, j) is column i, row j; it sits at parent's position
 * plus i * size.x to the right and j * size.y down. Cells are created row by row in reading order,
 * and copies of a hidden template object are switched on. ReadyCreat runs before the build and
 * IsCreated after each cell is placed, before the cell's own Start. GetGameObject returns null
 * outside the grid.
 */
using UnityEngine;

/// <summary>
/// 实例列表，按格子生成预设
/// </summary>
public class InstanceList : BaseObject {

	public GameObject prefab;
	public Transform parent;

	[Header("Size")]
	public Vector2 size = new Vector2(1, 1); //格子的尺寸
	public int hCount = 3; //列数
	public int vCount = 3; //行数

	protected GameObject[,] instances;

	protected override void OnStart(){
		base.OnStart();
		if(parent == null){
			parent = transform;
		}
		Creat();
	}

	private void Creat(){
		ReadyCreat();
		if(prefab == null){
			instances = new GameObject[0, 0];
			return;
		}
		instances = new GameObject[hCount, vCount];
		for(int j = 0; j < vCount; j++){
			for(int i = 0; i < hCount; i++){
				GameObject obj = EgoTool.Instance(prefab, parent);
				// A template kept hidden in the scene gives active copies, like a prefab asset.
				if(!obj.activeSelf){
					obj.SetActive(true);
				}
				obj.transform.position = new Vector3(parent.position.x + i * size.x, parent.position.y - j * size.y, parent.position.z);
				instances[i, j] = obj;
				IsCreated(obj, i, j);
			}
		}
	}

	/// <summary>
	/// 创建前的准备
	/// </summary>
	protected virtual void ReadyCreat(){

	}

	/// <summary>
	/// 一个格子创建完成
	/// </summary>
	protected virtual void IsCreated(GameObject obj, int i, int j){

	}

	/// <summary>
	/// 获取格子上的对象，超出范围返回null
	/// </summary>
	public GameObject GetGameObject(int i, int j){
		if(instances == null){
			return null;
		}
		if(i < 0 || j < 0 || i >= instances.GetLength(0) || j >= instances.GetLength(1)){
			return null;
		}
		return instances[i, j];
	}
}
