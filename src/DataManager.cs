/*
 * Stores game data as strings, either in iCloud through ICloudManager or locally in PlayerPrefs.
 * The typed overloads convert ints and floats with ToString and Parse, and bools as "1" or "0".
 * Overloads without the iCloud flag pass true, so they use iCloud whenever it is allowed. The
 * local path prefixes keys with the current UserId, keeping each user's local data apart; iCloud
 * keys are passed unchanged.
 */
using System;
using UnityEngine;

public class DataManager {

	private static string userId=string.Empty;
	/// <summary>
	/// Raised only when UserId is set to a different value.
	/// </summary>
	public static event UserIdChanged On_UserIdChangedHandle;

	public delegate void UserIdChanged();

	public static void SetData(string key,int value){
		SetData(key,value.ToString());
	}

	public static void SetData(string key,float value){
		SetData(key,value.ToString());
	}

	public static void SetData(string key,bool value){
		SetData(key,(value?"1":"0"));
	}
	
	public static void SetData(string key,string value){
		SetData(key,value,true);
	}

	public static void SetData(string key,int value,bool iCloudSave){
		SetData(key,value.ToString(),iCloudSave);
	}
	
	public static void SetData(string key,float value,bool iCloudSave){
		SetData(key,value.ToString(),iCloudSave);
	}
	
	public static void SetData(string key,bool value,bool iCloudSave){
		SetData(key,(value?"1":"0"),iCloudSave);
	}
	
	public static void SetData(string key,string value,bool iCloudSave){
		// Local writes are not flushed here; they reach disk when Save is called, or when a
		// deletion flushes PlayerPrefs.
		if(IcloudAllowd && iCloudSave ){
			ICloudManager.SaveDataToICloud(key,value);
		}else{
			key=ExchangeKey(key);
			PlayerPrefs.SetString(key,value);
			Debug.Log("【本地保存数据】:"+key+"="+value);
		}
	}
	
	public static int GetData(string key,int defaultValue){
		string value=GetData(key,defaultValue.ToString(),true);
		// int.Parse throws if the stored string is not a whole number, for example a value written
		// through the float overload.
		return int.Parse(value);
	}
	
	public static float GetData(string key,float defaultValue){
		string value=GetData(key,defaultValue.ToString(),true);
		return float.Parse(value);
	}
	
	public static bool GetData(string key,bool defaultValue){
		string value=GetData(key,(defaultValue?"1":"0"),true);
		// Only the exact string "1" reads as true; any other stored text reads as false.
		return value=="1"?true:false;
	}
	
	public static string GetData(string key,string defaultValue){
		return GetData(key,defaultValue,true);
	}
	
	
	public static int GetData(string key,int defaultValue,bool iCloudSave){
		string value=GetData(key,defaultValue.ToString(),iCloudSave);
		return int.Parse(value);
	}	
	public static float GetData(string key,float defaultValue,bool iCloudSave){
		string value=GetData(key,defaultValue.ToString(),iCloudSave);
		return float.Parse(value);
	}
	
	public static bool GetData(string key,bool defaultValue,bool iCloudSave){
		string value=GetData(key,(defaultValue?"1":"0"),iCloudSave);
		return value=="1"?true:false;
	}
	
	public static string GetData(string key,string defaultValue,bool iCloudSave){
		if(IcloudAllowd && iCloudSave){
			return ICloudManager.GetDataFromICloud(key,defaultValue);
		}else{
			key=ExchangeKey(key);
			return PlayerPrefs.GetString(key,defaultValue);
		}
	}

	public static void DeleteData(string key){
		DeleteData(key,true);
	}

	public static void DeleteData(string key,bool iCloudSave){
		if(IcloudAllowd && iCloudSave){
			ICloudManager.DeleteDataFromICloud(key);
		}else{
			key=ExchangeKey(key);
			PlayerPrefs.DeleteKey(key);
			// Unlike SetData, a local deletion is flushed to disk straight away.
			DataManager.Save();
			Debug.Log("【本地删除保存数据】："+key);
		}
	}

	public static void DeleteAllData(bool isICloud){
		if(isICloud){
			Debug.LogError("FIXME 清除iCloud数据");
		}else{
			// Wipes every local key, including those stored under other user prefixes.
			PlayerPrefs.DeleteAll();
			DataManager.Save();
		}

	}

	public static void Save(){
		PlayerPrefs.Save();
	}

	public static bool IcloudAllowd{
		get{return ICloudManager.IcloudAllowd;}
	}

	public static string UserId{
		set{
			if(!userId.Equals(value)){
				userId=value;
				if(On_UserIdChangedHandle!=null)On_UserIdChangedHandle();
			}
		}
		get{return userId;}
	}

	/// <summary>
	/// With UserId "42", key "level" is stored locally as "42_level". An empty UserId leaves the
	/// key unchanged.
	/// </summary>
	private static string ExchangeKey(string key){
		if(!string.IsNullOrEmpty(userId)){
			return userId+"_"+key;
		}
		return key;
	}

}
