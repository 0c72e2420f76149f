/*
 * Swaps a SpriteRenderer's sprite between the on and off images. TurnOn always swaps, but it plays
 * audio and forwards to triggers only while isFirstTime is true. TurnOff swaps, plays audio and
 * forwards false to triggers every time.
 */
using UnityEngine;

public class SwitchSpriteTrigger:AnimTrigger
{
	
	public Sprite turnOn;
	public Sprite turnOff;
	public AudioClip turnOnAudio;
	public AudioClip turnOffAudio;
	public SpriteRenderer sprite;
	public TriggerObject[] triggers;

	public bool allowAudio = true;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		if (sprite == null)
		{
			sprite = GetComponent<SpriteRenderer> ();
		}
	}

	public override void TurnOn ()
	{
		base.TurnOn ();
		sprite.sprite = turnOn;
		if (isFirstTime)
		{
			if (allowAudio)
			{
				EgoTool.PlayAudio (turnOnAudio);
			}
			EgoTool.TurnTriggers (triggers, true);
		}
	}

	public override void TurnOff ()
	{
		base.TurnOff ();
		sprite.sprite = turnOff;
		if (allowAudio)
		{
			EgoTool.PlayAudio (turnOffAudio);
		}
		EgoTool.TurnTriggers (triggers, false);
	}
}
