/*
 * Door trigger that sets a bool on the Animator: the first activation sets unlock-anim and plays
 * the open sound, and later activations set unlock.
 */
using UnityEngine;

public class DoorControll : AnimTrigger {
    private Animator animator;
    public AudioClip openDoor;

	public override void TurnOn ()
	{
		base.TurnOn ();
		Animator.SetBool(isFirstTime ? "unlock-anim" : "unlock", true);
		if (isFirstTime) {
			EgoTool.PlayAudio(openDoor);
		}
	}

    private Animator Animator{
        get {
            // Fetched on first use and then cached, so TurnOn doesn't depend on any earlier setup
            // call.
            if (animator == null) {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }
}
