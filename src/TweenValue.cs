/*
 * An NGUI tween of a plain number: curValue moves from 'from' to 'to' with the tween factor.
 * Subclasses (CountLabel) show the value.
 */
using UnityEngine;

/// <summary>
/// 数值动画
/// </summary>
public class TweenValue : UITweener {

	public float from = 0f;
	public float to = 1f;
	public float curValue = 0f;

	protected override void OnUpdate(float factor, bool isFinished){
		curValue = from + (to - from) * factor;
	}
}
