/*
 * Reuses ActiveTrigger's on/off logic but enables or disables the listed 2D colliders instead of
 * activating the target object.
 */
using UnityEngine;

public class ColliderEnableTrigger : ActiveTrigger
{
    public Collider2D[] colliders;

    protected override void SetShow(bool isShow)
    {

        foreach (Collider2D collider in colliders)
        {
            if (collider != null)
                collider.enabled = reverse ? !isShow : isShow;
        }
    }
}
