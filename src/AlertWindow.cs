/*
 * A confirm/cancel dialog that is opened through GUIControl with a dialog id and up to two
 * callbacks. UpdateByParams receives these as positional parameters. Each button closes the window
 * before running its callback, if one was given.
 */
using System;
using UnityEngine;

public class AlertWindow : EgoScreen {
	public SceneLabel descLabel;
	[NonSerialized]
	public DialogId desc;
	[NonSerialized]
	public System.Action confirm;
	[NonSerialized]
	public System.Action cancle;
	public static void Show(DialogId desc, System.Action confirm)
	{
		AlertWindow.Show (desc, confirm, null);
	}
	public static void Show(DialogId desc, System.Action confirm, System.Action cancle)
	{
		GUIControl.OpenWindow (WindowState.AlertWindow, false, desc, confirm, cancle);
	}

	protected override void UpdateByParams (params object[] arg)
	{
		base.UpdateByParams (arg);
		desc = (DialogId)arg[0];
		confirm = arg[1] as System.Action;
		// The two-argument Show passes null here, so cancle stays null and CancleHandle only
		// closes the window.
		cancle = arg[2] as System.Action;
		descLabel.ChangeDialog (desc);
	}

	public void ConfirmHandle(){
		CloseSelf ();
		if (confirm != null)
			confirm ();
	}
	public void CancleHandle(){
		CloseSelf ();
		if (cancle != null)
			cancle ();
	}

	private void CloseSelf ()
	{
		GUIControl.CloseWindow (WindowState.AlertWindow);
	}
}
