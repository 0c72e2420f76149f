/// <summary>
/// When unlocked, marks its achievement as complete by reporting a progress of 100.
/// </summary>
public class AchieveUnlock:UnlockCheck
{
	public AchievementId achieveId;

	protected override void Unlock ()
	{
		base.Unlock ();
        AchievementManager.GetInstance().ReportProgress(achieveId, 100, false);
	}
}
