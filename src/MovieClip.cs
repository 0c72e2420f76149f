/*
 * A frame clip in the Flash manner. Frames are the sprites in frames, shown on target (this
 * object's SpriteRenderer when unset); with no sprites, the child objects are the frames and only
 * the current one is active. Frame 0 is the first; TotalFrame is the last frame's index. With
 * runAtStart the clip plays from Start at frameRate; Pause(frame) shows a frame and stops, and
 * NextFrame/PreFrame step one frame and wrap around at the ends (a digit 9 -> 0).
 */
using System;
using UnityEngine;

/// <summary>
/// 帧动画
/// </summary>
public class MovieClip : BaseObject {

	public Sprite[] frames;
	public SpriteRenderer target;
	public float frameRate = 12f;
	public bool loop = true;
	public bool runAtStart = true;

	private int currentFrame = 0;
	private bool playing = false;
	private float time = 0f;

	protected override void OnAwake(){
		base.OnAwake();
		if(target == null){
			target = GetComponent<SpriteRenderer>();
		}
		ShowFrame();
	}

	protected override void OnStart(){
		base.OnStart();
		if(runAtStart){
			Play();
		}
	}

	void Update(){
		if(!playing || frameRate <= 0){
			return;
		}
		time += Time.deltaTime;
		float step = 1f / frameRate;
		while(playing && time >= step){
			time -= step;
			if(currentFrame >= TotalFrame && !loop){
				playing = false;
			}else{
				NextFrame();
			}
		}
	}

	public void Play(){
		playing = true;
		time = 0f;
	}

	/// <summary>
	/// 跳到指定帧并停止
	/// </summary>
	public void Pause(int frame){
		playing = false;
		GotoFrame(frame);
	}

	public void NextFrame(){
		GotoFrame(currentFrame >= TotalFrame ? 0 : currentFrame + 1);
	}

	public void PreFrame(){
		GotoFrame(currentFrame <= 0 ? TotalFrame : currentFrame - 1);
	}

	private void GotoFrame(int frame){
		currentFrame = Math.Min(Math.Max(frame, 0), TotalFrame);
		ShowFrame();
	}

	private void ShowFrame(){
		if(FrameCount == 0){
			return;
		}
		if(frames != null && frames.Length > 0){
			if(target != null){
				target.sprite = frames[currentFrame];
			}
			return;
		}
		for(int i = 0, length = transform.childCount; i < length; i++){
			transform.GetChild(i).gameObject.SetActive(i == currentFrame);
		}
	}

	private int FrameCount{
		get{
			if(frames != null && frames.Length > 0){
				return frames.Length;
			}
			return transform.childCount;
		}
	}

	public int CurrentFrame{
		get{return currentFrame;}
	}

	/// <summary>
	/// 最后一帧的索引
	/// </summary>
	public int TotalFrame{
		get{return Math.Max(FrameCount - 1, 0);}
	}
}
