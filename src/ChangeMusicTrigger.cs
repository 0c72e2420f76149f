/// <summary>
/// Switches the background music to the named track when the trigger turns on.
/// </summary>
public class ChangeMusicTrigger : TriggerObject
{
    public string music;

    public override void TurnOn()
    {
        base.TurnOn();

        Ego.ChangeMusic(music);
    }
}
