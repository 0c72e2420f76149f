using UnityEngine;

/// <summary>
/// Loop Active Control Unit
/// </summary>
public class LoopActive : BaseObject 
{
	/// <summary>
	/// all the objects
	/// </summary>
	public GameObject[] objects;
	public AudioClip dragSnd;
	[HideInInspector]
	public int curIndex = -1;
	[System.NonSerialized]
	public bool canClick=true;
	protected override void OnAwake()
	{
		base.OnAwake();

		MoveToIndex(0,true);
	}
	void OnAreaClick(GameObject gameObj)
	{
		if(!canClick)
		{
			return;
		}
		Next();
	}
	/// <summary>
	/// Next this instance.
	/// </summary>
	void Next()
	{
		int next = curIndex+1;
		if(next>=objects.Length)
		{
			next = 0;
		}
		MoveToIndex(next,false);
	}
	/// <summary>
	/// Moves to index.
	/// </summary>
	/// <param name="index">Index.</param>
	void MoveToIndex(int index,bool init)
	{
		if(curIndex==index)
			return;
		
		curIndex = index;

		if (index != -1)
		{
			int count = objects.Length;
			for (int i=0;i<count;i++)
			{
				GameObject obj = objects[i];
				obj.SetActive(index==i);
			}

			if(!init)
			{
				EgoTool.PlayAudio(dragSnd);
				SendMessageUpwards("OnActiveChanged",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public int Index
	{
		get
		{
			return curIndex;
		}
		set
		{
			MoveToIndex(value,true);
		}
	}

}
