/*
 * Each TurnOn plays the next step in a list of Spine animations and dialogs. It copies that step's
 * name, dialog and delay into the inherited fields before SKAnimTrigger runs. The list comes from
 * the first conditionParams entry whose game id is GAME_NONE or unlocked, and it is chosen again
 * on each game unlock while the object is enabled.
 */
using UnityEngine;

public class SequenceSKAnimTrigger : SKAnimTrigger
{

	public int startIndex;
	public MuliSkAnimParam skAnimsParam;
	[Tooltip ("是否循环播放")]
	public bool loopPlay = true;

	private int index;
	public DialogConditionParam[] conditionParams;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		closeDialogDelay = 1.3f;
		InitSkAnimParam ();
		UpdateCondition ();
	}

	private void InitSkAnimParam ()
	{
		skAnimsParam.Init ();
		// index starts one below startIndex, because TurnOn increments before reading; the first
		// TurnOn therefore plays step startIndex.
		index = startIndex - 1;
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		UserData.On_UnlockGame += OnUnlockHandle;
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		UserData.On_UnlockGame -= OnUnlockHandle;
	}

	private void OnUnlockHandle (GameId gameId)
	{
		UpdateCondition ();
	}

	private void UpdateCondition ()
	{
		int len = conditionParams.Length;
		if (len == 0)
		{
			return;
		}

		for (int i = 0; i < len; i++)
		{
			DialogConditionParam param = conditionParams [i];
			if (param.conditionId.Equals (GameId.GAME_NONE) || UserData.GameIsUnLock (param.conditionId))
			{
				skAnimsParam = param.skAnimsParam;
				InitSkAnimParam ();
				break;
			}
		}
	}

	public override void TurnOn ()
	{
		if (IsTurnOn)
		{
			return;
		}

		index++;
		if (index >= skAnimsParam.Count)
		{
			// With 3 steps starting at 0, loopPlay gives the order 0,1,2,0, and without it the
			// order is 0,1,2,2.
			index = loopPlay ? 0 : skAnimsParam.Count - 1;
		}

		turnOn = skAnimsParam.GetName (index);
		turnOnDialog = skAnimsParam.GetDialog (index);
		turnOnDelay = skAnimsParam.GetDialogDelay (index);

		base.TurnOn ();
		EgoCountly.SendEvent ("renwuduihua", skAnim.gameObject.name, "level-" + UserData.CurrentLevel);
	}

	public int Index
	{
		get
		{
			return index;
		}
	}
}
