/// <summary>
/// Unlocks when every number switch shows the answer at its index. The check runs once at start and
/// again on each NumberSwitched call, so a layout that is already correct unlocks at once.
/// </summary>
public class Game22_1:BaseMiniGame
{
	public NumberSwitch[] switches =null;
	public int[] answers = null;

	protected override void OnStart()
	{
		base.OnStart();
		NumberSwitched();
	}
	void NumberSwitched()
	{
		int count = switches.Length;
		for (int i=0;i<count;i++)
		{
			NumberSwitch ns = switches[i];
			int answer = answers[i];
			if(ns.CurrentIndex!=answer)
			{
				return;
			}
		}
		UnLock();
	}
}
