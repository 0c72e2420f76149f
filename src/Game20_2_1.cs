/// <summary>
/// Replaces each placeholder transform in childList with a block instantiated from prefab, and
/// seeds each block's on/off state from states. The game unlocks when every block state matches
/// answers. States are restored into the states array during awake and read in OnStart when the
/// blocks are created, so that order matters. SaveLastData writes the live block states back to
/// CachePool in creation order.
/// </summary>
public class Game20_2_1:BaseMiniGame
{
	public UnityEngine.GameObject prefab = null;
	public UnityEngine.Transform[] childList = null;
	public bool[] states = null;
	public bool[] answers = null;

	System.Collections.Generic.List<Block9_1> blocks = new System.Collections.Generic.List<Block9_1>();

	/// <summary>
	/// Block names count up from 1, so the first created block is named "1".
	/// </summary>
	int curIndex = 1;

	protected override void OnStart()
	{
		base.OnStart();

		int childCount = childList.Length;
		for (int i=0;i<childCount;i++)
		{
			CreateBlock(childList[i],i);
		}
	}
	protected override void SaveLastData()
	{
		base.SaveLastData ();

		if(CachePool.data_Game20_2==null)
		{
			CachePool.data_Game20_2 = new System.Collections.Generic.List<bool>();
		}
		CachePool.data_Game20_2.Clear();

		int count = blocks.Count;
		for (int i=0;i<count;i++)
		{
			CachePool.data_Game20_2.Insert(i,blocks[i].IsTurnOn);
		}
	}
	protected override void OnReturnDataByAwake()
	{
		base.OnReturnDataByAwake();
		if(CachePool.data_Game20_2!=null)
		{
			states = CachePool.data_Game20_2.ToArray();
		}
	}
	void CreateBlock(UnityEngine.Transform child,int index)
	{
		UnityEngine.GameObject obj = EgoTool.Instance(prefab,child.parent);
		obj.name = (curIndex++).ToString();
		obj.transform.position = child.position;
		// The placeholder is destroyed only after its parent and position have been copied to the
		// new block.
		UnityEngine.Object.Destroy(child.gameObject);

		// Blocks beyond the saved states start switched off; with 3 saved states, the fourth block
		// gets false.
		bool isTurnOn = index <= states.Length-1 ? states[index]: false;

		Block9_1 sc = obj.GetComponent<Block9_1>();
		sc.turnOnAtStart = isTurnOn;
		blocks.Add(sc);
	}
	/// <summary>
	/// Any click rechecks every block, whichever block was clicked.
	/// </summary>
	void OnBlockClick(int index)
	{
		CheckRight();
	}
	void CheckRight()
	{
		int count = blocks.Count;
		for (int i=0;i<count;i++)
		{
			Block9_1 sc = blocks[i];
			bool answer = answers[i];
			if(sc.IsTurnOn != answer)
			{
				return;
			}
		}

		UnLock();
	}
}
