/*
 * On TurnOn, asks the main control's prop UI to select a prop, and does nothing more when that UI
 * is null.
 */
using UnityEngine;

/// <summary>
/// 选中道具
/// </summary>
public class SelectPropTrigger : TriggerObject
{
	public override void TurnOn ()
	{
		base.TurnOn ();
		if (Ego.MainControl.propUI != null)
		{
			Ego.MainControl.propUI.SelectProp ();
		}
	}
}
