/*
 * Toggle whose on/off state is saved as a played-animation flag in UserData. Each TurnOn flips the
 * state, records it and passes it to playTweens.
 */
using UnityEngine;

public class Letter0_1 : TriggerObject {
    public PlayUITweens playTweens;
    public AnimationId animId;
    
    protected override void OnStart ()
    {
        base.OnStart ();
        // Restores the saved state before the first UpdateState, so the tweens match it.
        isTurnOn = UserData.IsAnimationPlayed(animId);
        UpdateState();
    }

	public override void TurnOn ()
	{
		// A TurnOn while already on acts as TurnOff, so repeated clicks alternate.
		if (isTurnOn) {
			TurnOff ();
			return;
		}
		base.TurnOn ();
        UserData.AnimationPlayed(animId);
        UpdateState();
	}

    public override void TurnOff ()
    {
        base.TurnOff ();

        UserData.AnimationPlayed(animId, false);
        UpdateState();
    }

    private void UpdateState()
    {
        playTweens.PlayTweens(isTurnOn, false);
    }
}
