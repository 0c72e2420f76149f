/*
 * Counts clicks on the linked SimpleSkAnimCtl, or its animation completions, as chosen once in
 * OnAwake by triggerByClick. It turns on when the count reaches unlockTime.
 */
using UnityEngine;

public class SKAnimPlayUnlock : ClickUnlock {

	public SimpleSkAnimCtl skAnimCtl;

	public int unlockTime = 3;
	public bool triggerByClick = true;

	private int index;

	protected override void OnAwake ()
	{
		base.OnAwake ();
		if(triggerByClick)
		{
			skAnimCtl.On_AnimationClick += OnAnimClick;
		}
		else
		{
			skAnimCtl.On_AnimationComplete += OnAnimComplete;
		}
	}

	private void OnAnimComplete (Spine.AnimationState state)
	{
		OnTrigger ();
	}

	private void OnAnimClick ()
	{
		OnTrigger ();
	}

	private void OnTrigger ()
	{
		index++;
		// With unlockTime 3, the third event calls TurnOn, and every later event calls it again
		// because index keeps growing.
		if (index >= unlockTime)
		{
			TurnOn ();
		}
	}
}
