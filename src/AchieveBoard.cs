/*
 * Shows completed achievements one at a time as a pop-up notice. While enabled, each completion
 * event is added to the end of a queue. CheckNext shows the oldest entry only when the screen is
 * not already open. Each notice closes itself after 3 seconds, and closing calls CheckNext again,
 * so the queue drains in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchieveBoard : EgoScreen {
	public SceneLabel titleLabel;
	public SceneLabel descLabel;
	public AudioClip showAudio;
	private List<AchievementId> pendingIds = new List<AchievementId> ();
	
	protected override void OnAwake ()
	{
		base.OnAwake ();
		target.gameObject.SetActive( false );
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		AchievementManager.On_AchievementCompleteHandle += OnAchievementCompleteHandle;
	}

	private void OnAchievementCompleteHandle (AchievementId id)
	{
		this.pendingIds.Add (id);
		this.CheckNext ();
	}

	protected override void Showed ()
	{
		base.Showed ();
		// Cancelling first means that only one close timer is pending, so a leftover timer cannot
		// close a new notice early.
		this.CancelInvoke ("CloseScreen");
		this.Invoke ("CloseScreen", 3);
	}

	protected override void Closed ()
	{
		base.Closed();
		this.CheckNext ();
	}

	private void CheckNext ()
	{
		if (IsOpened)
			return;
		if (pendingIds.Count > 0) {
			this.ShowBy (pendingIds [0]);
			// The entry has already been removed when ShowBy returns, so an id with no loaded
			// config is dropped without being shown and the next one is checked.
			this.pendingIds.RemoveAt (0);
			this.CheckNext ();
		}
	}
	
	void ShowBy (AchievementId id)
	{
		AchievementVO vo = ConfigManager.GetAchievementConfig (id);
		if(vo.inited){
			EgoTool.PlayAudio (this.showAudio);
			titleLabel.ChangeDialog (vo.title);
			descLabel.ChangeDialog (vo.desc);
			this.ShowScreen ();
		}
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		AchievementManager.On_AchievementCompleteHandle -= OnAchievementCompleteHandle;
	}
}
