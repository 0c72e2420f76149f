/*
 * Trigger that steps a label through a list of dialogs, forward on TurnOn and back on TurnOff,
 * starting from startIndex.
 */
using UnityEngine;

public class SequenceChangeDialog : TriggerObject 
{
    public SceneLabel label;
    public int startIndex;
    public DialogId[] dialogs;

    int index;
    [Tooltip("是否循环播放")]
    public bool loopPlay = true;

    protected override void OnStart()
    {
        base.OnStart();
        ChangeDialog(startIndex);
    }

    public override void TurnOn()
    {
        base.TurnOn();
        ChangeDialog(index + 1);
    }

    public override void TurnOff()
    {
        base.TurnOff();
        ChangeDialog(index - 1);
    }


    void ChangeDialog(int i)
    {
        index = i;
        // Out-of-range steps wrap when loopPlay is set and clamp otherwise: with 3 dialogs, index
        // 3 becomes 0 or 2, and -1 becomes 2 or 0.
        if (index >= dialogs.Length)
        {
            index = loopPlay ? 0 : dialogs.Length - 1;
        }
        else if (index < 0)
        {
            index = loopPlay ? dialogs.Length-1 : 0;
        }
        label.ChangeDialog(GetDialog(index));
    }

    DialogId GetDialog(int index)
    {
       return dialogs[index];
    }

}
