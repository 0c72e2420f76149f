/*
 * Every TurnOn call adds one to UserData.StageClearCout.
 */
using UnityEngine;

public class StageClearTrigger:TriggerObject
{
    public override void TurnOn ()
    {
        base.TurnOn ();
        UserData.StageClearCout++;
    }
}
