/*
 * Plays the UI tweens on TurnOn, only on the first activation unless onlyFirstTime is cleared.
 */
using UnityEngine;

public class PlayUITweenTrigger : AnimTrigger {
    public PlayUITweens playTweens;
    public bool onlyFirstTime = true;

	public override void TurnOn ()
	{
        base.TurnOn ();
        if ((isFirstTime && onlyFirstTime) || !onlyFirstTime) {
            playTweens.PlayTweens();
        }
	}
}
