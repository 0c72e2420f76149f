/// <summary>
/// Unlocks the mini game when four rotation triggers each sit at a target angle, in the order red,
/// yellow, green, blue. The angles come from a comma-separated string that OnAwake splits once.
/// OnRotationChanged checks the triggers in that order and stops at the first mismatch.
/// SaveLastData and OnReturnLastData store and restore the four RealRotation vectors in CachePool
/// at fixed positions 0 to 3, so both methods must keep the same order.
/// </summary>
public class Game20_1:BaseMiniGame
{
	public RotationTrigger red;
	public RotationTrigger yellow;
	public RotationTrigger green;
	public RotationTrigger blue;
	
	string[] answers;
	string answer = "0,90,180,270";

	protected override void OnAwake()
	{
		base.OnAwake();
		// The split gives one string per trigger, and each is parsed to a float only when it is
		// checked.
		answers = answer.Split(new string[]{","},System.StringSplitOptions.RemoveEmptyEntries);
	}
	protected override void SaveLastData()
	{
		base.SaveLastData();
		if(CachePool.data_Game20_1==null)
		{
			CachePool.data_Game20_1 = new System.Collections.Generic.List<UnityEngine.Vector3>();
		}
		CachePool.data_Game20_1.Clear();
		CachePool.data_Game20_1.Insert(0,red.RealRotation);
		CachePool.data_Game20_1.Insert(1,yellow.RealRotation);
		CachePool.data_Game20_1.Insert(2,green.RealRotation);
		CachePool.data_Game20_1.Insert(3,blue.RealRotation);
	}
	protected override void OnReturnLastData()
	{
		base.OnReturnLastData();
		if(CachePool.data_Game20_1!=null)
		{
			red.RealRotation = CachePool.data_Game20_1[0];
			yellow.RealRotation = CachePool.data_Game20_1[1];
			green.RealRotation = CachePool.data_Game20_1[2];
			blue.RealRotation = CachePool.data_Game20_1[3];
		}
	}
	void OnRotationChanged()
	{
		// Any wrong or disabled trigger returns before UnLock, so all four must match in a single
		// call.
		if(!CheckRight(red,answers[0]))
		{
			return;
		}
		if(!CheckRight(yellow,answers[1]))
		{
			return;
		}
		if(!CheckRight(green,answers[2]))
		{
			return;
		}
		if(!CheckRight(blue,answers[3]))
		{
			return;
		}
		UnLock();
	}
	bool CheckRight(RotationTrigger sc,string answer)
	{
		// A disabled trigger never counts as correct, whatever its rotation.
		if(!sc.enabled)
		{
			return false;
		}
		float z =sc.CurRotation.z;
		// Rounding to a whole degree lets a z of 89.6 compare as 90. The rounded value then goes
		// through EgoTool.RotationBetween360 before the exact comparison with the parsed answer.
		z = (float)System.Math.Round(z);
		float r = EgoTool.RotationBetween360(z);
		return r.Equals(float.Parse(answer));
	}
}
