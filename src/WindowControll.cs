/*
 * Opens (Show) one window through GUIControl; put it on the button or panel
 * that owns the window, with window set in the inspector.
 */
using UnityEngine;

public class WindowControll : MonoBehaviour {

	public WindowState window=WindowState.NewGameAlert;
	//打开时关闭其它窗口
	public bool closeOthers=false;

	public void Show(){
		GUIControl.OpenWindow(window,closeOthers);
	}
}
