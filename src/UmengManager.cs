/*
 * Reports app sessions to Umeng Analytics from one object that survives scene loads: a resume
 * report on start, alternating pause and resume reports, and a kill report on quit.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {
	/// <summary>
	/// Starts true, so the first pause callback sends a pause report; each later callback flips it,
	/// giving pause, resume, pause and so on.
	/// </summary>
	private bool isPause = true;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (transform.gameObject);
		Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}

	void OnApplicationPause() {
		if (isPause) {
			Umeng.Analytics.onPause ();
		} else {
			Umeng.Analytics.onResume (Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
		}
		isPause = !isPause;
	}

	void OnApplicationQuit () {
		Umeng.Analytics.onKillProcess ();
	}


}
