/*
 * Base for objects that join the checkpoint system. Marked registers the object with
 * CheckPointManager at most once until a checkpoint save or reset clears the flag. Unity
 * visibility callbacks set isVisbile and forward to virtual hooks for subclasses.
 */
using UnityEngine;

public class EgoObject : BaseObject {
	protected bool isMarked=false;
	protected bool isVisbile=false;

	public virtual void Saved(){
		isMarked=false;
	}

	/// <summary>
	/// The flag keeps an object from being listed twice between checkpoints; Saved and ResetState
	/// clear it so the next change registers again.
	/// </summary>
	protected void Marked(){
		if(isMarked)return;
		CheckPointManager.getInstance.Add(this);
		isMarked=true;
	}

	public virtual void ResetState(){
		isMarked=false;
	}

	private void OnBecameVisible(){
		isVisbile=true;
		BecameVisible();
	}

	private void OnBecameInvisible(){
		isVisbile=false;
		BecameInvisible();
	}

	protected virtual void BecameVisible(){

	}

	protected virtual void BecameInvisible(){

	}


}
