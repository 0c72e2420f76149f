/*
 * Breakable hole whose crack stage is kept in CachePool.hole17_1_index and picks the sprite. Each
 * TurnOn before unlocking plays the crack sound and advances one stage; at the last sprite it
 * unlocks unlockId instead. Leaving stage 0 fires moveTrigger, and a restored stage above 0 fires
 * emptyTrigger at start.
 */
using UnityEngine;
/// <summary>
/// Hole that at 17 scene with unlock mini game logic
/// </summary>
public class Hole17_1 : TriggerObject
{
	public SpriteRenderer spRender;

	public Sprite[] sprites;
	public GameId unlockId;
	public AudioClip crackAudio;

	public SKAnimTrigger moveTrigger;
	public SKAnimTrigger emptyTrigger;

	protected override void OnAwake()
	{
		base.OnAwake();
		ChangeIndex(Index);
	}
	protected override void OnStart()
	{
		base.OnStart();

		if(Index>0)
		{
			emptyTrigger.TurnOn();
		}
	}
	public override void TurnOn()
	{
		if(UserData.GameIsUnLock(unlockId))
			return;

		base.TurnOn();

		EgoTool.PlayAudio(crackAudio);

		// With 3 sprites, TurnOn at stages 0 and 1 advances the stage, and TurnOn at stage 2
		// unlocks.
		if(Index>=sprites.Length-1)
		{
			UserData.UnlockGame(unlockId);
		}
		else
		{
			if(Index==0)
			{
				moveTrigger.TurnOn();
			}
			ChangeIndex(Index+1);
		}
	}
	void ChangeIndex(int i)
	{
		if(i>sprites.Length-1)
			return;

		Index = i;
		spRender.sprite = sprites[i];
	}

	int Index
	{
		get
		{
			return CachePool.hole17_1_index;
		}
		set
		{
			CachePool.hole17_1_index = value;
		}
	}
}
