/*
 * Plays Spine turn-on and turn-off animations with optional audio, delays, dialogs and chained
 * triggers. TurnOn and TurnOff schedule TurnItOn or TurnItOff through Invoke. Those methods play
 * the animation, manage dialogs and register for completion. The base class's completion callback
 * then leads to PlayComplete, which fires onCompleteTriggers or offCompleteTriggers depending on
 * the state at that moment.
 */
using UnityEngine;

public class SKAnimTrigger:SKBaseTrigger
{
	[SpineAnimation ("", "skAnim", "")]
	public string turnOn;
	public bool turnOnLoop;
	public AudioClip turnOnAudio;
	[SpineAnimation ("", "skAnim", "")]
	public string turnOff;
	public bool turnOffLoop;
	public AudioClip turnOffAudio;

	public float completeDelay;
	public float turnOnDelay;
	public float turnOffDelay;
	public bool multiTrigger;
	public bool autoTurnOff;

	public float onDialogDelay;
	public DialogId turnOnDialog;
	public float offDialogDelay;
	public float closeDialogDelay;
	public DialogId turnOffDialog;

	public DialogAnchor dialogAnchor;
	public TriggerObject[] turnOns;
	public TriggerObject[] onCompleteTriggers;
	public TriggerObject[] offCompleteTriggers;

	private DialogId curDialogId;

	public override void TurnOn ()
	{
		// With multiTrigger set, a repeated TurnOn restarts the sequence instead of being ignored.
		if (isTurnOn && !multiTrigger)
		{
			return;
		}
		base.TurnOn ();

		// Both pending calls are cancelled so that a delayed action from an earlier TurnOn or
		// TurnOff cannot fire after this newer call.
		CancelInvoke ("TurnItOff");
		CancelInvoke ("TurnItOn");
		if (turnOnDelay > 0)
		{
			Invoke ("TurnItOn", turnOnDelay);
		}
		else
		{
			TurnItOn ();
		}
	}

	private void TurnItOn ()
	{
		EgoTool.PlayAudio (turnOnAudio);
		EgoTool.TurnTriggers (turnOns, true);
		PlayAnimation (turnOn, turnOnLoop);
		
		CancelInvoke ("CloseDialog");
		CancelInvoke ("ShowTurnOffDialog");
		CancelInvoke ("ShowTurnOnDialog");
		if (onDialogDelay > 0)
		{
			Invoke ("ShowTurnOnDialog", onDialogDelay);
		}
		else
		{
			ShowTurnOnDialog ();
		}

		// PlayAnimation already registers a completion handler, and AddCompleteHandle removes the
		// old one before adding, so this leaves a single subscription on the current state.
		AddCompleteHandle ();
	}

	private void ShowTurnOnDialog ()
	{
		ShowDialog (turnOnDialog);
	}

	private void ShowTurnOffDialog ()
	{
		ShowDialog (turnOffDialog);
	}

	private void ShowDialog (DialogId id)
	{
		if (id.Equals (DialogId.none))
		{
			return;
		}
		
		Vector3 p = dialogAnchor.transform.position;
		p = EgoTool.WorldToNGUIPosition (p);
		DialogParam param;
		param = new DialogParam ();
		param.position = p;
		param.direction = dialogAnchor.direction;
		
		// The id is stored so that CloseDialog closes only the dialog this trigger opened.
		curDialogId = id;
		Ego.ShowDialog (id, param);
	}

	public override void TurnOff ()
	{
		if (!isTurnOn && !multiTrigger)
		{
			return;
		}
		base.TurnOff ();
		CancelInvoke ("TurnItOff");
		CancelInvoke ("TurnItOn");
		if (turnOffDelay > 0)
		{
			Invoke ("TurnItOff", turnOffDelay);
		}
		else
		{
			TurnItOff ();
		}
	}

	private void TurnItOff ()
	{
		CancelInvoke ("CloseDialog");
		if (closeDialogDelay > 0)
		{
			Invoke ("CloseDialog", closeDialogDelay);
		}
		else
		{
			CloseDialog();
		}

		EgoTool.PlayAudio (turnOffAudio);
		PlayAnimation (turnOff, turnOffLoop);

		CancelInvoke ("ShowTurnOnDialog");
		CancelInvoke ("ShowTurnOffDialog");
		if (offDialogDelay > 0)
		{
			Invoke ("ShowTurnOffDialog", offDialogDelay);
		}
		else
		{
			ShowTurnOffDialog ();
		}

		AddCompleteHandle ();
	}

	private void CloseDialog ()
	{
		if (!curDialogId.Equals (DialogId.none))
		{
			Ego.CloseDialog(curDialogId);
			curDialogId = DialogId.none;
		}
	}

	/// <summary>
	/// completeDelay postpones PlayComplete. Any earlier pending PlayComplete is cancelled, so only
	/// the latest completion acts.
	/// </summary>
	protected override void OnPlayComplete (Spine.AnimationState state)
	{
		base.OnPlayComplete (state);
		CancelInvoke ("PlayComplete");
		if (completeDelay > 0)
		{
			Invoke ("PlayComplete", completeDelay);
		}
		else
		{
			PlayComplete ();
		}
	}

	private void PlayComplete ()
	{
		// isTurnOn is read when PlayComplete runs, not when the animation began. A TurnOff during
		// completeDelay therefore routes to offCompleteTriggers.
		if (isTurnOn)
		{
			EgoTool.TurnTriggers (onCompleteTriggers, true);
			if (autoTurnOff)
			{
				TurnOff ();
			}
		}
		else
		{
			EgoTool.TurnTriggers (offCompleteTriggers, false);
		}
	}
}
