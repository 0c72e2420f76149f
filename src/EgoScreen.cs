/*
 * Opens and closes a UI panel, with optional NGUI play-tween animation and virtual hooks for
 * subclasses. ShowScreen runs ShowIng, activates the target, runs Showed and then passes its
 * arguments to UpdateByParams. CloseScreen runs Closing and either plays the tween backwards or
 * hides the panel at once. isOpened stays true until CloseMe actually hides the target, so a
 * second ShowScreen during a closing animation is ignored.
 */
using UnityEngine;

public class EgoScreen:BaseObject {

	public GameObject target;
	public UIPlayTween playTween;
	private bool isOpened=false;
	//是否开启关闭效果
	public bool playCloseEffect=true;


	public void ShowScreen(params object[] arg){
		if(isOpened){
			return;
		}
		isOpened=true;
		ShowIng();
		SetShow();
		Showed();
		UpdateByParams(arg);
	}

	public void CloseScreen(){
		if(!isOpened){
			return;
		}
		Closing();
		SetClose();
	}
	
	private void SetShow(){
		Target.SetActive(true);
		if(playTween!=null){
			// Without a close effect the tween restarts from the beginning on each show, since no
			// reverse play has returned it there.
			playTween.resetOnPlay=!playCloseEffect;
			// Detaches any pending close handler, so a forward play does not hide the panel when
			// it finishes.
			EventDelegate.Remove(playTween.onFinished,CloseMe);
			playTween.Play(true);
		}
	}

	private void SetClose(){
		if(playTween!=null && playCloseEffect){
			// CloseMe is attached only for the reverse play, so the target is hidden after the
			// closing animation ends.
			EventDelegate.Add(playTween.onFinished,CloseMe);

			playTween.Play(false);
		}else{
			CloseMe();
		}
	}

	private void CloseMe(){
		if(playTween!=null){
			EventDelegate.Remove(playTween.onFinished,CloseMe);
		}
		isOpened=false;
		Target.SetActive(false);
		Closed();
	}

	protected virtual void UpdateByParams(params object[] arg){

	}

	protected virtual void ShowIng(){

	}
	
	protected virtual void Showed(){
		
	}
	
	protected virtual void Closing(){
		
	}
	
	protected virtual void Closed(){
		
	}

	public bool IsOpened{
		get{return isOpened;}
	}
	public GameObject Target{
		get{
			// Falls back to this component's own GameObject when no target is assigned.
			if(target==null){
				target=this.gameObject;
			}
			return target;
		}
	}
}
