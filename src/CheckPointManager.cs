/*
 * Lazily created shared registry that collects checkpoint-aware objects as they change state. At a
 * checkpoint, Saved tells each collected object to commit, and Reset tells each to restore its
 * state. Both then empty the list so objects register again on their next change.
 */
using UnityEngine;
using System.Collections;

public class CheckPointManager{

	private static CheckPointManager instance;
	public ArrayList objectList=new ArrayList();
	public CheckPointManager(){
	}

	/// <summary>
	/// No duplicate check is made here; EgoObject.Marked only calls this while its own mark flag is
	/// clear.
	/// </summary>
	public void Add(EgoObject obj){
		objectList.Add(obj);
	}

	public void Saved(){
		for(int i=0,length=objectList.Count;i<length;i++){
			EgoObject egoObject=(EgoObject)objectList[i];
			egoObject.Saved();
		}
		Clear();
	}

	public void Reset(){
		for(int i=0,length=objectList.Count;i<length;i++){
			EgoObject egoObject=(EgoObject)objectList[i];
			egoObject.ResetState();
		}
		Clear();
	}
	
	public void Clear(){
		objectList.Clear();
	}

	public static CheckPointManager getInstance{
		get {
			if(instance==null)instance=new CheckPointManager();
			return instance;
		}
		
	}
}
