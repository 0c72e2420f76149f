// Stand-in for the Unity Ads sample helper (UnityAdsHelper): ads are not supported here.
using System;
using UnityEngine;

/// <summary>Ads are unsupported: never initialised or showing; ShowAd logs and shows nothing (handleFinished is not called).</summary>
public static class UnityAdsHelper
{
	public static bool isSupported { get { return false; } }

	public static bool isInitialized { get { return false; } }

	public static bool isShowing { get { return false; } }

	public static void ShowAd (string zoneID, Action handleFinished)
	{
		Debug.Log ("UnityAdsHelper: ads are not supported, nothing shown (zone " + (zoneID ?? "default") + ")");
	}
}
