/*
 * Scales the attached UIRoot to the devWidth by devHeight design size through
 * EgoTool.AdaptiveUIRoot once at Start, and again each time refreshRightNow is ticked.
 */
using UnityEngine;

public class AutoFixUIRoot : MonoBehaviour {
	private UIRoot uiroot;
	public float devWidth = 1920;
	public float devHeight = 1080;
	public bool refreshRightNow = false;
	
	void Start () {
		uiroot = GetComponent<UIRoot>();
	
		RefreshPos();
	}

	private void RefreshPos(){
		EgoTool.AdaptiveUIRoot (
			devWidth, 
			devHeight, 
			uiroot
		);
	
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is cleared before the refresh, so one tick gives exactly one refresh.
		if(refreshRightNow){
			refreshRightNow = false;
			RefreshPos();
		}
	}
}
