/*
 * Window and scene manager. The windows are MainControl.windowList and the scene roots
 * MainControl.totalScene, both indexed by the enum value (windowList[(int)WindowState.Option] is
 * the option window; None, at -1, has no entry). A root carrying an EgoScreen is shown with
 * ShowScreen(args) and hidden with CloseScreen; any other root is simply activated or deactivated.
 * Several windows may be open at once; currentWindow is the one opened last that is still open.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GUIControl {

	public delegate void WindowHandle(WindowState state);
	public static event WindowHandle On_OpenWindowHandle;
	public static event WindowHandle On_CloseWindowHandle;

	//打开中的窗口，最后打开的在最后
	private static List<WindowState> openedWindows=new List<WindowState>();
	private static SceneState sceneState=SceneState.None;

	public static WindowState currentWindow{
		get{
			for(int i=openedWindows.Count-1;i>=0;i--){
				if(IsShown(GetWindow(openedWindows[i]))){
					return openedWindows[i];
				}
				//已被别处关闭或销毁
				openedWindows.RemoveAt(i);
			}
			return WindowState.None;
		}
	}

	public static SceneState currentScene{
		get{return sceneState;}
	}

	public static void OpenWindow(WindowState state){
		OpenWindow(state,false);
	}

	/// <summary>
	/// Opens a window; closeOthers closes every other open window first. args go to the window's
	/// EgoScreen.UpdateByParams. A window that is already open keeps its content and becomes current.
	/// </summary>
	public static void OpenWindow(WindowState state,bool closeOthers,params object[] args){
		GameObject window=GetWindow(state);
		if(window==null){
			Debug.LogError("没有找到窗口:"+state);
			return;
		}
		if(closeOthers){
			foreach(WindowState other in openedWindows.ToArray()){
				if(other!=state){
					CloseWindow(other);
				}
			}
		}
		bool wasOpen=IsShown(window);
		Show(window,args==null?new object[0]:args);
		openedWindows.Remove(state);
		openedWindows.Add(state);
		if(!wasOpen && On_OpenWindowHandle!=null){
			On_OpenWindowHandle(state);
		}
	}

	public static void CloseWindow(WindowState state){
		CloseWindow(state,false);
	}

	public static void CloseAllWindow(){
		CloseAllWindow(false);
	}

	/// <summary>
	/// Closes every window. force hides them at once, without close effects, including windows
	/// that were left active in the scene without being opened through OpenWindow.
	/// </summary>
	public static void CloseAllWindow(bool force){
		GameObject[] windows=Windows;
		for(int i=0;i<windows.Length;i++){
			CloseWindow((WindowState)i,force);
		}
		openedWindows.Clear();
	}

	public static void CloseAllScene(){
		GameObject[] scenes=Scenes;
		for(int i=0;i<scenes.Length;i++){
			Hide(scenes[i],true);
		}
		sceneState=SceneState.None;
	}

	/// <summary>
	/// Hides the current scene root and shows the one for state. Open windows are left alone.
	/// </summary>
	public static void ChangeSceneUI(SceneState state){
		GameObject next=GetScene(state);
		if(state!=sceneState){
			GameObject last=GetScene(sceneState);
			if(last!=null && last!=next){
				Hide(last,false);
			}
			sceneState=state;
		}
		if(next!=null){
			Show(next,new object[0]);
		}else if(state!=SceneState.None){
			Debug.LogError("没有找到场景:"+state);
		}
	}

	private static void CloseWindow(WindowState state,bool force){
		GameObject window=GetWindow(state);
		bool wasOpen=openedWindows.Remove(state);
		if(window==null){
			return;
		}
		wasOpen=wasOpen || IsShown(window);
		Hide(window,force);
		if(wasOpen && On_CloseWindowHandle!=null){
			On_CloseWindowHandle(state);
		}
	}

	private static void Show(GameObject root,object[] args){
		EgoScreen screen=root.GetComponent<EgoScreen>();
		if(screen!=null){
			screen.ShowScreen(args);
		}else{
			root.SetActive(true);
		}
	}

	private static void Hide(GameObject root,bool force){
		if(root==null){
			return;
		}
		EgoScreen screen=root.GetComponent<EgoScreen>();
		if(screen==null){
			root.SetActive(false);
			return;
		}
		if(screen.IsOpened){
			if(force){
				//不播放关闭效果，立即关闭
				bool effect=screen.playCloseEffect;
				screen.playCloseEffect=false;
				screen.CloseScreen();
				screen.playCloseEffect=effect;
			}else{
				screen.CloseScreen();
			}
		}else if(force){
			screen.Target.SetActive(false);
		}
	}

	private static bool IsShown(GameObject root){
		if(root==null){
			return false;
		}
		EgoScreen screen=root.GetComponent<EgoScreen>();
		if(screen!=null){
			return screen.IsOpened;
		}
		return root.activeSelf;
	}

	private static GameObject GetWindow(WindowState state){
		return Get(Windows,(int)state);
	}

	private static GameObject GetScene(SceneState state){
		return Get(Scenes,(int)state);
	}

	private static GameObject Get(GameObject[] list,int index){
		if(index<0 || index>=list.Length){
			return null;
		}
		return list[index];
	}

	private static MainControl Control{
		get{
			if(MainControl.current==null){
				return null;
			}
			return MainControl.current.GetComponent<MainControl>();
		}
	}

	private static GameObject[] Windows{
		get{
			MainControl control=Control;
			if(control==null || control.windowList==null){
				return new GameObject[0];
			}
			return control.windowList;
		}
	}

	private static GameObject[] Scenes{
		get{
			MainControl control=Control;
			if(control==null || control.totalScene==null){
				return new GameObject[0];
			}
			return control.totalScene;
		}
	}
}
