/*
 * Static helpers used across the game. It covers bit flags, degree and point rotation, conversion
 * between world and NGUI camera space, raycast picking of 3D and 2D colliders, prefab instancing
 * and child cleanup, and music volume kept in PlayerPrefs. It also adapts the NGUI root to the
 * screen and wraps process start, clipboard and SendMessage. Most overloads supply Camera.main,
 * UICamera.mainCamera or a layer mask of -1 (all layers) and pass on to the full version.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Diagnostics;

public static class EgoTool {

	public delegate void VolumeChanged();

	public static event VolumeChanged On_VolumeChanged;

	private static bool mLoaded=false;
	private static float mMusicVolume=1;

	public static T[] FindActive<T>() where T:Component { return UnityEngine.Object.FindObjectsOfType(typeof(T)) as T[]; }

	public static void SetColliderTrigger(GameObject go,bool trigger){
		SetColliderTrigger(go,trigger,false);
	}

	public static void SetColliderTrigger(GameObject go,bool trigger,bool includeChildren){
		Collider2D coll=go.GetComponent<Collider2D>();
		// The root GameObject must have a Collider2D. Children are set only when includeChildren
		// is true, and GetComponentsInChildren includes the root's own colliders too.
		coll.isTrigger=trigger;
		if(includeChildren){
			Collider2D[] colls=go.GetComponentsInChildren<Collider2D>();
			foreach(Collider2D cc in colls){
				cc.isTrigger=trigger;
			}
		}
	}

	public static void OpenURL(String url){
		Application.OpenURL(url);
	}

	/// <summary>
	/// Left-pads with zeros to zeroNum characters: FixZero(7,3) gives "007". Strings already that
	/// long are returned unchanged.
	/// </summary>
	public static String FixZero(int num,int zeroNum){
		String numStr=num.ToString();
		int n=zeroNum-numStr.Length;
		for(int i=0;i<n;i++){
			numStr="0"+numStr;
		}
		return numStr;
	}

	/// <summary>
	/// Bit positions are 1-based: BitAdd(0,3) sets value 4, and BitCheck(4,3) is true.
	/// </summary>
	public static bool BitCheck(int state,int pos){
		int code=state&(1<<(pos-1));
		return code!=0;
	}

	public static int BitAdd(int state,int pos){
		return state|(1<<(pos-1));
	}

	public static int BitDel(int state,int pos){
		return state&(~(1<<(pos-1)));
	}

	public static float Rotation2Radian(float rotation){
		return rotation*Mathf.PI/180;
	}
	
	public static float Radian2Rotation(float radian){
		return radian*180/Mathf.PI;
	}

	/// <summary>
	/// Rotates the point counterclockwise about the origin by rotation degrees, so (1,0) at 90
	/// becomes roughly (0,1).
	/// </summary>
	public static Vector2 Rotation2Point(Vector2 point,float rotation){
		float radian=Rotation2Radian(rotation);
		float x,y,tempX=point.x,tempY=point.y;
		x=Mathf.Cos(radian)*tempX-Mathf.Sin(radian)*tempY;
		y=Mathf.Cos(radian)*tempY+Mathf.Sin(radian)*tempX;
		return new Vector2(x,y);
	}

	/// <summary>
	/// Folds any angle into 0 to 360: -90 becomes 270 and 720 becomes 0.
	/// </summary>
	public static float RotationBetween360(float rot){
		rot%=360;
		if(rot<0)rot=360+rot;
		return rot;
	}

	public static Vector3 WorldToNGUIPosition(Vector3 from){
		return WorldToNGUIPosition(from,UICamera.mainCamera);
	}

	public static Vector3 WorldToNGUIPosition(Vector3 from,Camera camera){
		Vector3 screenPos=Camera.main.WorldToScreenPoint(from);
		// Zeroing the screen depth places the result on the UI camera's near side.
		screenPos.z=0;//nguiCamera距离UI为0
		return camera.ScreenToWorldPoint(screenPos);
	}

	public static Vector3 NGUIToWorldPosition(Vector3 from){
		return NGUIToWorldPosition(from,UICamera.mainCamera);
	}

	public static Vector3 NGUIToWorldPosition(Vector3 from,Camera camera){
		Vector3 screenPos=camera.WorldToScreenPoint(from);
		// The screen depth from the UI camera is kept, and it sets how far in front of Camera.main
		// the world point lies.
		return Camera.main.ScreenToWorldPoint(screenPos);
	}

	public static GameObject Instance(GameObject obj,Transform parent){
		GameObject go=(GameObject)UnityEngine.Object.Instantiate(obj);
		// Parenting comes first so the copied local position, rotation and scale apply relative to
		// the new parent.
		go.transform.parent=parent;
		go.transform.localPosition=obj.transform.localPosition;
		go.transform.localRotation=obj.transform.localRotation;
		go.transform.localScale=obj.transform.localScale;
		return go;
	}

	public static void CleanChildren(Transform transform){
		while(transform.childCount>0)
		{
			Transform child=transform.GetChild(0);
			// Detaching first makes childCount drop at once, because Destroy only takes effect
			// later in play mode; otherwise this loop would not end.
			child.parent=null;
			if(Application.isPlaying)UnityEngine.Object.Destroy(child.gameObject);
			else UnityEngine.Object.DestroyImmediate(child.gameObject);
		}
	}

	public static GameObject PickObject(Vector2 screenPos){
		return PickObject(screenPos,Camera.main);
	}

	public static GameObject PickObject(Vector2 screenPos,Camera camera){
		return PickObject(screenPos,camera,-1);
	}

	public static GameObject PickObject(Vector2 screenPos,Camera camera,int laymask){
		GameObject[] gos=PickObjects(screenPos,camera,laymask);
		// Returns null when the ray hits nothing.
		return gos.Length>0?gos[0]:null;
	}

	public static GameObject[] PickObjects(Vector2 screenPos){
		return PickObjects(screenPos,Camera.main);
	}

	public static GameObject[] PickObjects(Vector2 screenPos,Camera camera){
		return PickObjects(screenPos,camera,-1);
	}

	public static GameObject[] PickObjects(Vector2 screenPos,Camera camera,int laymask){//从高层级向低层级
		Ray ray= camera.ScreenPointToRay(screenPos);
		RaycastHit[] hits=Physics.RaycastAll(ray.origin,ray.direction,Mathf.Infinity,laymask);
		ArrayList gos=new ArrayList();
		for(int i=0,length=hits.Length;i<length;i++){
			RaycastHit r=hits[i];
			if(r.collider!=null){
				gos.Add(r.collider.gameObject);
			}
		}
		return (GameObject[])gos.ToArray(typeof(GameObject));
	}

	public static GameObject PickObject2D(Vector2 screenPos){
		return PickObject2D(screenPos,Camera.main);
	}

	public static GameObject PickObject2D(Vector2 screenPos,Camera camera){
		GameObject[] gos=PickObjects2D(screenPos,camera);
		return gos.Length>0?gos[0]:null;
	}
	
	public static GameObject[] PickObjects2D(Vector2 screenPos){
		return PickObjects2D(screenPos,Camera.main);
	}
	
	public static GameObject[] PickObjects2D(Vector2 screenPos,Camera camera){
		return PickObjects2D(screenPos,camera,-1);
	}
	
	public static GameObject[] PickObjects2D(Vector2 screenPos,Camera camera,int laymask){//从高层级向低层级
		Ray ray= camera.ScreenPointToRay(screenPos);
		RaycastHit2D[] hits=Physics2D.RaycastAll(ray.origin,ray.direction,Mathf.Infinity,laymask);
		ArrayList gos=new ArrayList();
		for(int i=0,length=hits.Length;i<length;i++){
			RaycastHit2D r=hits[i];
			if(r.collider!=null){
				gos.Add(r.collider.gameObject);
			}
		}
		return (GameObject[])gos.ToArray(typeof(GameObject));
	}

	public static Vector3 GetWorldPos(Vector2 screenPos){
		return GetWorldPos(screenPos,Camera.main);
	}

	public static Vector3 GetWorldPos(Vector2 screenPos,Camera camera){
		if(camera==null)return new Vector3();
		Ray ray= camera.ScreenPointToRay(screenPos);
		// Intersects the ray with the z = 0 plane: an origin at z -10 with direction z 1 gives k =
		// 10.
		float k=-ray.origin.z/ray.direction.z;
		return ray.GetPoint(k);
	}

	//屏幕坐标是否点中了物体自身启用的2D碰撞体
	public static bool IsHitSelf(GameObject go,Vector2 screenPos){
		if(Camera.main==null)return false;
		Vector2 worldPos=GetWorldPos(screenPos);
		// Only enabled Collider2D components on the object itself are tested, not those on its
		// children.
		foreach(Collider2D c in go.GetComponents<Collider2D>()){
			if(c.enabled&&c.OverlapPoint(worldPos))return true;
		}
		return false;
	}

	public static void PlayAudio(AudioClip clip){
		PlayAudio(clip,1f);
	}

	public static void PlayAudio(AudioClip clip,float volume){
		if(clip!=null){
			NGUITools.PlaySound(clip,volume);
		}
	}

	public static float musicVolume{
		get{
			if(!mLoaded)
			{
				mLoaded = true;
				// The first read loads the saved "Music" value, defaulting to 1, and later reads
				// use the cached value.
				mMusicVolume = PlayerPrefs.GetFloat("Music", 1f);
			}
			return mMusicVolume;
		}
		set{
			// Reading through the getter loads the saved value before comparing. Persisting and
			// the event happen only on a real change.
			if(musicVolume!=value){
				mLoaded=true;
				mMusicVolume = value;
				PlayerPrefs.SetFloat("Music",value);
				if(On_VolumeChanged!=null)On_VolumeChanged();
			}
		}
	}

	public static void TurnTriggers(TriggerObject[] triggers,bool on){
		if(triggers==null)return;
		for(int i=0,length=triggers.Length;i<length;i++){
			TriggerObject trigger=triggers[i];
			// A null array or null entries are skipped.
			if(trigger==null)continue;
			if(on)trigger.TurnOn();else trigger.TurnOff();
		}
	}

	public static void AdaptiveUIRoot(float width,float height,UIRoot uiRoot){
		AdaptiveUIRoot((int)width,(int)height,uiRoot);
	}

	public static void AdaptiveUIRoot(int width,int height,UIRoot uiRoot){
		int sw=width;
		int sh=height;

		if (uiRoot != null)
		{
			// When the screen is taller than the design aspect, the height is scaled so the design
			// width fits. For a 960x640 design on a 1024x768 screen it gives round(960/1024*768) =
			// 720. Otherwise the design height is used.
			if ((Convert.ToSingle(Screen.height) / Screen.width) > (Convert.ToSingle(sh) / sw)){
				uiRoot.manualHeight = Mathf.RoundToInt((Convert.ToSingle(sw) / Screen.width) * Screen.height);
			}
			else{
				uiRoot.manualHeight = sh;
			}
		}
	}

	public static void Quit(){
		Application.Quit();
	}

	public static void UnitySendMessage(string goName,string handleName,object param){
		GameObject go=GameObject.Find(goName);
		// Does nothing if no object has that name, and the message needs no receiver.
		if(go!=null){
			go.SendMessage(handleName,param,SendMessageOptions.DontRequireReceiver);
		}
	}

	public static void ReplayUITweener(UITweener tw,bool forward){
		ReplayUITweener(tw,forward,true);
	}

	public static void ReplayUITweener(UITweener tw,bool forward,bool reset){
		if(reset)tw.ResetToBeginning();
		tw.Play(forward);
	}

	public static void ProcessCommand(String command,String argument){
		ProcessStartInfo start=new ProcessStartInfo(command);
		start.Arguments=argument;
		start.CreateNoWindow=false;
		start.ErrorDialog=true;
		// Runs the command through the shell and blocks the caller until the process exits.
		start.UseShellExecute=true;
		if(start.UseShellExecute){
			start.RedirectStandardOutput=false;
			start.RedirectStandardError=false;
			start.RedirectStandardInput=false;
		}else{
			start.RedirectStandardOutput=true;
			start.RedirectStandardError=true;
			start.RedirectStandardInput=true;
			start.StandardOutputEncoding=
				System.Text.UTF8Encoding.UTF8;
			start.StandardErrorEncoding=
				System.Text.UTF8Encoding.UTF8;
		}
		Process p=Process.Start(start);
		
		if(!start.UseShellExecute){
			UnityEngine.Debug.Log(p.StandardOutput);
			UnityEngine.Debug.Log(p.StandardError);
		}
		p.WaitForExit();
		p.Close();
	}

	public static void CopyToClipboard(String content){
		// Puts the text into a TextEditor, selects all of it and copies it to the system
		// clipboard.
		TextEditor te=new TextEditor();
		te.content=new GUIContent(content);
		te.SelectAll();
		te.Copy();
	}
}
