/*
 * Restores earlier in-app purchases: asks the store which products the player has paid for and
 * records each of them, through its product config, with UserData.SetProductBought. Only the
 * Android billing plug-in (PayAndroidGooglePlay) is a store in this build; where it does not
 * support in-app billing nothing is restored.
 */
using System.Collections.Generic;
using UnityEngine;

public static class IAPManager {

	public static void RestoreProduct(){
		Debug.Log("恢复购买");
		int count=0;
		foreach(string productId in QueryPaidProducts()){
			ProductVO vo=ConfigManager.GetProductVOByProductId(productId);
			if(!vo.inited){
				Debug.LogWarning("未配置的商品:"+productId);
				continue;
			}
			UserData.SetProductBought(vo.id,true);
			count++;
		}
		Debug.Log("恢复购买完成:"+count);
	}

	/// <summary>
	/// Store product ids the store reports as paid for.
	/// </summary>
	private static List<string> QueryPaidProducts(){
		List<string> paid=new List<string>();
		if(!PayAndroidGooglePlay.getInstance().IsIAPSupported()){
			return paid;
		}
		AndroidJavaClass javaClass=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject javaObject=javaClass.GetStatic<AndroidJavaObject>("currentActivity");
		string ids=javaObject.Call<string>("RestoreProduct");
		if(string.IsNullOrEmpty(ids)){
			return paid;
		}
		foreach(string id in ids.Split(',')){
			string productId=id.Trim();
			if(productId.Length>0){
				paid.Add(productId);
			}
		}
		return paid;
	}
}
