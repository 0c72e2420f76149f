/*
 * A list of Spine skeleton data assets picked by index (DoctorAnimCtl swaps its character by the
 * variant number).
 */
using UnityEngine;

/// <summary>
/// 骨骼数据列表
/// </summary>
public class SkeletonDataAssets : MonoBehaviour {

	public SkeletonDataAsset[] assets;

	public SkeletonDataAsset GetAsset(int index){
		return assets[index];
	}
}
