/*
 * Listens, while enabled, for the iCloud store's notification that values were changed on another
 * device, and calls IcloudChanged; subclasses reload their data there.
 */
using UnityEngine;

public class ICloudBase : MonoBehaviour {

	protected virtual void OnEnable(){
		ICloudKeyValueStore.DidChangeExternally+=OnStoreChanged;
		//启动时取回云端最新数据
		ICloudKeyValueStore.Synchronize();
	}

	protected virtual void OnDisable(){
		ICloudKeyValueStore.DidChangeExternally-=OnStoreChanged;
	}

	private void OnStoreChanged(string[] keys){
		if(!ICloudManager.IcloudAllowd){
			return;
		}
		Debug.Log("iCloud数据已改变:"+string.Join(",",keys));
		IcloudChanged();
	}

	protected virtual void IcloudChanged(){
	}
}
