/*
 * Fades a sprite's alpha between minAlpha and maxAlpha when this trigger is turned on or off.
 * TurnOn snaps to minAlpha and fades up to maxAlpha, and TurnOff does the reverse. With
 * turnOnAtEnable, enabling and disabling the component turn it on and off. Update advances the
 * fade each frame until the alpha reaches its target.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(SpriteRenderer))]
public class EgoTweenAlpha : TriggerObject {
	public float duration=1;
	[Range(0f,1f)]//最小透明度
	public float minAlpha;
	[Range(0f,1f)]//最大透明度
	public float maxAlpha=1;
	public bool turnOnAtEnable;
	//是否强制进行切换
	public bool strong;
	private SpriteRenderer spRender;
	private Color color=new Color();
	private bool runable;
	private float alphaTo;
	private float alphaRatio;

	protected override void OnAwake(){
		base.OnAwake();
		SetSpRender();
	}

	protected override void OnEnable (){
		base.OnEnable();
		SetSpRender();
		if(turnOnAtEnable)TurnOn();
	}

	protected override void OnDisable(){
		base.OnDisable();
		if(turnOnAtEnable)TurnOff();
	}

	private void SetSpRender(){
		if(spRender==null){
			spRender=GetComponent<SpriteRenderer>();
			// The color is cached once, so later fades write this copy back and override outside
			// changes to the sprite's color.
			color=spRender.color;
		}
	}
	void Update(){
		if(runable && enabled){
			// The lerp factor grows by deltaTime/duration and always eases from the current alpha.
			// With duration 1 the fade reaches its target after about one second at the latest,
			// and duration 0 gives an infinite factor that lands on the target in the first frame.
			alphaRatio+=(1/duration*Time.deltaTime);
			color.a=Mathf.Lerp(color.a,alphaTo,alphaRatio);
			// Snaps the last 0.01 of alpha so the fade ends instead of creeping toward the target.
			if(Mathf.Abs(color.a-alphaTo)<=0.01){
				color.a=alphaTo;
				runable=false;
			}
			spRender.color=color;
		}
	}


	public override void TurnOn(){
		// strong lets a repeated TurnOn restart the fade in even while already on.
		if(isTurnOn && !strong)return;
		base.TurnOn();
		ChangeAlpha(minAlpha);
		SetRun(maxAlpha);
	}

	public override void TurnOff(){
		if(!isTurnOn)return;
		base.TurnOff();
		ChangeAlpha(maxAlpha);
		SetRun(minAlpha);
	}

	private void SetRun(float value){
		runable=true;
		alphaTo=value;
		alphaRatio=0;
	}

	private void ChangeAlpha(float alpha){
		color.a=alpha;
		spRender.color=color;
	}


}
