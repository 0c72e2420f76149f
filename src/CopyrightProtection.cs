/*
 * Shows a red beta notice and can disable the game once a build has expired. In play mode, Start
 * checks validity once and deactivates the object named "UI Root" if the build is invalid. OnGUI,
 * which also runs in the editor, draws the notice and the expiry message. Age is checked only on
 * Windows players and Android with protection on, while forceExpire marks the build expired
 * anywhere.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
public class CopyrightProtection : MonoBehaviour {

	[TooltipAttribute("版权保护模式")]
	public bool protectionMode;
	[TooltipAttribute("是否强制过期")]
	public bool forceExpire;
	[TooltipAttribute("过期天数")]
	public float expiredDay=30;
	//构建时间
	[SerializeField]
	private string buildTime=string.Empty;

	/// <summary>
	/// Set only by Start in play mode, so in edit mode it stays true and only forceExpire affects
	/// the expiry label.
	/// </summary>
	private bool isValid=true;
	// Use this for initialization
	void Start () {
		if(Application.isPlaying){
			isValid=CheckVaild();
			if(!IsValid){
				GameObject ui=GameObject.Find("UI Root");
				if(ui!=null)ui.SetActive(false);
			}
		}
	}

	private void OnGUI(){
		GUILayout.BeginArea(new Rect(5,5,1920,1080));
		if(protectionMode){
			GUI.color=Color.red;
			GUILayout.Label("Copyright©lornerex(Beta version)");
		}

		if(!IsValid){
			GUI.color=Color.red;
			GUILayout.Label("Beta版本已过期~");
		}
		GUILayout.EndArea();
	}
	
	private bool CheckVaild(){
		bool code=false;
		switch(Application.platform){
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.Android:
			code=protectionMode;
			break;
		}
		if(code){
			// buildTime must be in a format DateTime.Parse accepts. With expiredDay 30, the build
			// counts as expired from exactly 30 days after that time.
			DateTime start=DateTime.Parse(buildTime);
			double ts=(DateTime.Now-start).TotalDays;
			if(ts>=expiredDay)return false;
			return true;
		}else{
			return true;
		}
	}

	private bool IsValid{
		get{return isValid && !forceExpire;}
	}

}
