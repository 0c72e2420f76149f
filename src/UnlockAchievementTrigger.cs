/*
 * Each TurnOn reports progress 100 for achieveId to the AchievementManager instance.
 */
using UnityEngine;

/// <summary>
/// 解锁成就
/// </summary>
public class UnlockAchievementTrigger : TriggerObject
{

	public AchievementId achieveId;

	public override void TurnOn ()
	{
		base.TurnOn ();
		AchievementManager.GetInstance().ReportProgress(achieveId, 100, false);
	}
}
