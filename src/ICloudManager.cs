/*
 * Reads and writes string values in the iCloud key-value store. DataManager sends every value
 * there instead of PlayerPrefs while IcloudAllowd is true; keys are used as given.
 */
using UnityEngine;

public static class ICloudManager {

	/// <summary>
	/// Whether the iCloud store can be used (the player is signed in to iCloud).
	/// </summary>
	public static bool IcloudAllowd{
		get{return ICloudKeyValueStore.Available;}
	}

	public static void SaveDataToICloud(string key,string value){
		if(!IcloudAllowd){
			return;
		}
		ICloudKeyValueStore.SetString(key,value);
		ICloudKeyValueStore.Synchronize();
		Debug.Log("【iCloud保存数据】:"+key+"="+value);
	}

	public static string GetDataFromICloud(string key,string defaultValue){
		if(!IcloudAllowd){
			return defaultValue;
		}
		string value=ICloudKeyValueStore.GetString(key);
		return value==null?defaultValue:value;
	}

	public static void DeleteDataFromICloud(string key){
		if(!IcloudAllowd){
			return;
		}
		ICloudKeyValueStore.RemoveObject(key);
		ICloudKeyValueStore.Synchronize();
		Debug.Log("【iCloud删除数据】:"+key);
	}
}
