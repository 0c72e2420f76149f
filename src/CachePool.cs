/*
 * Holds per-level data in static fields, so it outlives any one scene object, and Clear puts all
 * of it back to its starting values. Level code reads and writes these fields directly, and
 * nothing here fills them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 缓存池管理
/// </summary>
public class CachePool
{
	/// <summary>
	/// 靶子地址
	/// </summary>
	public static List<int> data_Game3_1;

	/// <summary>
	/// 洞穴位置
	/// </summary>
	public static List<EgoPoint2> data_Game10_1;

	/// <summary>
	/// 光源格子
	/// </summary>
	public static Dictionary<EgoPoint2, string> data_Game13_1;

	/// <summary>
	/// 吸管移动方向
	/// </summary>
	public static List<bool> data_Game9_1;

	public static List<float> data_Game2_1 = null;

	public static List<bool> data_Game15_1;

	public static List<bool> data_Game19_1_left;

	public static List<bool> data_Game19_1_right;

	public static List<Vector3> data_Game20_1;

	public static List<bool> data_Game20_2;

	public static List<EgoPoint2> data_Game21_1;

	public static EgoPoint2 data_Game21_1_frame;

	/// <summary>
	/// 标记26-1中的按钮
	/// </summary>
	public static List<int> data_Game26_1;

	/// <summary>
	/// 标记7-3中的球
	/// </summary>
	public static List<bool> data_Game7_3;

	/// <summary>
	/// 27关鸟数据
	/// </summary>
	public static List<int> data_Game27;

	/// <summary>
	/// 标记17-1中的洞穴
	/// </summary>
	public static int hole17_1_index = 0;

	/// <summary>
	/// 标记26-1中出现的问题类型
	/// </summary>
	public static int data_26_1_type = 0;

	public static List<float> data_GameTickBox;

	/// <summary>
	/// Every cached field is reset. The lists and the dictionary go to null, the two int markers go
	/// to 0, and data_Game21_1_frame gets a new EgoPoint2(0,0) instead of null. Code that reads
	/// these fields after Clear must treat null as nothing cached yet.
	/// </summary>
	public static void Clear ()
	{
		data_Game2_1 = null;
		data_Game3_1 = null;
		data_Game10_1 = null;
		data_Game13_1 = null;
		data_Game9_1= null;
		data_Game15_1 = null;
		data_Game19_1_left =null;
		data_Game19_1_right=null;
		data_Game20_1 = null;
		data_Game20_2 = null;
		data_Game21_1 = null;
		data_Game21_1_frame=new EgoPoint2(0,0);
		data_Game26_1 = null;
		data_Game7_3 = null;
		data_Game27 = null;
		hole17_1_index = 0;
		data_26_1_type = 0;
		data_GameTickBox = null;
	}
}
