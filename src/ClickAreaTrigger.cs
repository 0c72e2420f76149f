/*
 * Simulates a tap on a ClickArea when the trigger turns on, at the anchor's world position, or at
 * Vector3.zero when no anchor is set.
 */
using UnityEngine;

public class ClickAreaTrigger : TriggerObject
{
    public ClickArea clickArea;
    public Transform clickAnchor;

    public override void TurnOn()
    {
        base.TurnOn();
        clickArea.FakieTap(clickAnchor!=null?clickAnchor.position:Vector3.zero);
    }
}
