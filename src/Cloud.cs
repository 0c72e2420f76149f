/*
 * Drifting cloud that tweens horizontally from its current local position toward the tween's
 * target x, starting at a random point of the tween and choosing a new random duration between
 * durationMin and durationMax every randomTime seconds while enabled.
 */
using System;
using UnityEngine;

public class Cloud : BaseObject {

	public TweenPosition tweener;
	public float randomTime = 3f;
	public float durationMin = 1f;
	public float durationMax = 5f;

	protected override void OnEnable ()
	{
		base.OnEnable();
		tweener.from = transform.localPosition;
		tweener.to = new Vector3(tweener.to.x, transform.localPosition.y, transform.localPosition.z);
		tweener.tweenFactor = UnityEngine.Random.Range(0, 1f);
		RandomSpeed();
		
		InvokeRepeating("RandomSpeed", randomTime, randomTime);
	}
	
	private void RandomSpeed ()
	{
		tweener.duration = UnityEngine.Random.Range(durationMin, durationMax);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		CancelInvoke();
	}
}
