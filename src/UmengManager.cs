/*
 * Reports app sessions to Umeng Analytics from one object that survives scene loads: a resume
 * report on start, a pause or resume report as the engine pauses or resumes the app, and a kill
 * report on quit.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (transform.gameObject);
		Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}

	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			Umeng.Analytics.onPause ();
		} else {
			Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
		}
	}

	void OnApplicationQuit () {
		Umeng.Analytics.onKillProcess ();
	}


}
