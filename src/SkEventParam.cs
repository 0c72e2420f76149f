/*
 * One entry of SkAnimAudioEvent: the sound played, at volume, when the Spine animation fires the
 * event named eventName.
 */
using System;
using UnityEngine;

/// <summary>
/// 骨骼动画事件音效
/// </summary>
[Serializable]
public class SkEventParam {
	public string eventName;
	public AudioClip audio;
	public float volume = 1f;
}
