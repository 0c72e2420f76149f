/*
 * Counts an NGUI label from its current value to a new one, showing the truncated integer between
 * leftFix and rightFix. While the count runs the text uses effectColor, and the label's own color
 * returns on the finishing update. UpdateValue either starts a tween through Begin or jumps
 * straight to the end value.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CountLabel : TweenValue{
	private UILabel _label;
	public string leftFix=string.Empty;
	public string rightFix=string.Empty;
	private Color mColor;
	public Color effectColor=Color.yellow;

	private void Awake(){
		// Starts disabled so the tween does not run until Begin enables it.
		enabled=false;
	}

	protected override void OnUpdate (float factor, bool isFinished){
		float lastValue=curValue;
		base.OnUpdate(factor,isFinished);
		// Text and color are rewritten only when the base update moved curValue, so a stalled
		// tween does not touch the label. A value of 12.7 shows as 12.
		if(lastValue!=curValue){
			Label.text=leftFix+((int)curValue).ToString()+rightFix;
			Label.color=(isFinished?mColor:effectColor);
		}
	}

	public void UpdateValue(float toValue,float durationValue){
		UpdateValue(toValue,durationValue,true);
	}

	public void UpdateValue(float toValue,float durationValue,bool showEffect){
		if(showEffect){
			Begin(this.gameObject,durationValue,toValue);
		}else{
			// Without the effect it sets the target and runs the finishing update once, so the
			// final color is applied too.
			to=toValue;
			OnUpdate(1,true);
		}
	}

	public static CountLabel Begin (GameObject go, float duration, float to){
		CountLabel com = UITweener.Begin<CountLabel>(go, duration);
		// Counts from whatever value is shown now, so a new call during a running count continues
		// from the current number.
		com.from = com.curValue;
		com.to = to;
		com.ignoreTimeScale=false;
		if (duration <= 0f){
			com.Sample(1f, true);
			com.enabled = false;
		}
		return com;
	}

	private UILabel Label{
		get{
			if(_label ==null){
				_label=GetComponent<UILabel>();
				// The label's original color is captured on first access and restored when a count
				// finishes.
				mColor=_label.color;
			}
			return _label;
		}
	}
}
