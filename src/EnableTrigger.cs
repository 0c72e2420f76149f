/*
 * Sets the enabled flag of every listed Behaviour: TurnOn applies `enable` and TurnOff applies its
 * opposite, so the two calls switch the scripts back and forth.
 */
using UnityEngine;

public class EnableTrigger : TriggerObject
{
    public bool enable;
    public UnityEngine.Behaviour[] scripts;

    public override void TurnOn()
    {
        base.TurnOn();
        SetEnable(enable);
    }

    public override void TurnOff()
    {
        base.TurnOff();
        SetEnable(!enable);
    }

    private void SetEnable(bool value)
    {
        foreach(Behaviour b in scripts)
        {
            b.enabled = value;
        }
    }
}
