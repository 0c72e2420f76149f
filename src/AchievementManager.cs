/*
 * A singleton, created on first request, that keeps achievement progress as values from 0 to 100
 * keyed by achievement name. Progress is cached in a dictionary and saved through DataManager
 * under "Achievement_" plus the name. Reads load the saved value on first access. Reports either
 * add to or replace the stored progress, which is capped at 100 and saved. Reaching exactly 100
 * sends an analytics event and raises the static completion event. Clean saves 0 for every id
 * except none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager
{
	public delegate void AchievementCompleteHandle(AchievementId id);
	public static event AchievementCompleteHandle On_AchievementCompleteHandle;

	private static AchievementManager instance;
	private Dictionary<string,float> achievementProgress = new Dictionary<string, float> ();
	public static AchievementManager GetInstance(){
		if(instance==null)
			instance = new AchievementManager ();
		return instance;
	}
	
	void SetAchieveProgress (string id, float progress)
	{
		// Capping makes an overshoot count as completion: 90 plus an added 30 gives 120, which is
		// stored as 100 and then fires completion.
		progress = Mathf.Min(progress,100);
		this.achievementProgress [id] = progress;
		SaveData (id, progress);
		if (progress == 100) {
			// Enum.Parse throws if the string is not an AchievementId name, so only a string-keyed
			// report that reaches 100 needs a valid name.
			AchievementId aid = (AchievementId)Enum.Parse(typeof(AchievementId),id);
			NoticeAchievementComplete(aid);
		}
	}

	void NoticeAchievementComplete (AchievementId id)
	{
		EgoCountly.SendEvent("wanchengchengjiu", id.ToString());
		Debug.Log("成就完成：" + id);
		if (On_AchievementCompleteHandle != null) {
			On_AchievementCompleteHandle(id);
		}
	}
	
	void SaveData (string id, float progress)
	{
		id = "Achievement_" + id;
		DataManager.SetData (id, progress, false);
	}
	
	float GetData (string id)
	{
		id = "Achievement_" + id;
		return DataManager.GetData (id, 0f, false);
	}
	
	public void ReportProgress (AchievementId achievementId, double progress, bool isAdd)
	{
		this.ReportProgress (achievementId.ToString (), progress, isAdd);
	}

	public void ReportProgress (string achievementId, double progress, bool isAdd)
	{
		double lastprogress = this.GetAchieveProgress (achievementId);
		// Once progress is at 100, further reports are ignored, so completion is announced at most
		// once unless Clean resets it.
		if (lastprogress < 100) {
			if (isAdd)
				progress += lastprogress;
			Debug.Log ("提交成就进度：" + achievementId+ "=="+progress);
			this.SetAchieveProgress (achievementId, (float)progress);
		}
	}
	
	public float GetAchieveProgress (AchievementId id)
	{
		return GetAchieveProgress (id.ToString ());
	}
	
	public float GetAchieveProgress (string id)
	{
		if (this.achievementProgress.ContainsKey (id))
			return this.achievementProgress [id];
		float value = this.GetData (id);
		this.achievementProgress [id] = value;
		return value;
	}
	
	public bool IsFinish (AchievementId id)
	{
		return GetAchieveProgress (id) >= 100;
	}
	
	public void CleanCache(){
		achievementProgress.Clear ();
	}

	public void Clean(){
		// Clean writes 0 only to storage; the cache is cleared first so that the next read reloads
		// the new value.
		CleanCache ();
		string[] names = Enum.GetNames (typeof(AchievementId));
		foreach (string name in names) {
			if(name.Equals(AchievementId.none.ToString()))
				continue;
			SaveData(name,0);
		}
	}
}
