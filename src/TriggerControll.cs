/*
 * The interaction behind a ClickArea: TurnOn turns on every trigger listed in the inspector
 * (PlayTriggers can be listed for delayed or reversed chains).
 */
using UnityEngine;

/// <summary>
/// 交互控制
/// </summary>
public class TriggerControll : MonoBehaviour {

	public TriggerObject[] triggers;

	public void TurnOn(){
		EgoTool.TurnTriggers(triggers, true);
	}
}
