/*
 * Switch cell driven by a SwitchSpriteTrigger: on Start it applies its initial state, and a tap
 * flips it and sends its index upward as OnBlockClick.
 */
using UnityEngine;
[RequireComponent(typeof(SwitchSpriteTrigger))]
public class Block9_1 : MouseArea {

	[HideInInspector]
	public bool turnOnAtStart = false;
	[HideInInspector]
	public int index;
	
	SwitchSpriteTrigger trigger;
	
	protected override void OnAwake()
	{
		base.OnAwake();
		trigger = GetComponent<SwitchSpriteTrigger>();
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		
		trigger.isFirstTime = true;
		// Audio is off only while the starting state is applied, so setup makes no sound but later
		// flips do.
		trigger.allowAudio = false;
		if (turnOnAtStart) {
			TurnOn();
		} else {
			TurnOff();
		}
		trigger.allowAudio = true;
	}
	
	public void Flip()
	{
		trigger.Flip();
	}
	
	private void TurnOn()
	{
		trigger.TurnOn();
	}
	
	private void TurnOff()
	{
		trigger.TurnOff();
	}
	
	protected override void OnTapDown (Vector2 fingerPos)
	{
		base.OnTapDown (fingerPos);
		
		Flip();
		SendMessageUpwards("OnBlockClick", index, SendMessageOptions.DontRequireReceiver);
	}
	
	public bool IsTurnOn {
		get { return trigger.IsTurnOn; }
	}
}
