/*
 * Plays a group of NGUI tweens together, forward or back. With reset (the default) every tween
 * restarts from the beginning of that direction; without it each one carries on from where it is,
 * so a state can be restored or reversed mid-way. The tweens are the listed ones, or the
 * UITweeners on this object when the list is empty.
 */
using UnityEngine;

/// <summary>
/// 播放一组UI动画
/// </summary>
public class PlayUITweens : MonoBehaviour {

	public UITweener[] tweens;

	public void PlayTweens(){
		PlayTweens(true, true);
	}

	public void PlayTweens(bool forward){
		PlayTweens(forward, true);
	}

	public void PlayTweens(bool forward, bool reset){
		UITweener[] list = Tweens;
		for(int i = 0, length = list.Length; i < length; i++){
			UITweener tw = list[i];
			if(tw == null){
				continue;
			}
			tw.Play(forward);
			if(reset){
				tw.ResetToBeginning();
			}
		}
	}

	private UITweener[] Tweens{
		get{
			if(tweens == null || tweens.Length == 0){
				tweens = gameObject.GetComponents<UITweener>();
			}
			return tweens;
		}
	}
}
