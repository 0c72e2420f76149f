/*
 * Overrides PlayHandle to set this object's active state to show, play activeAudio, and pass show
 * to ActiveHandle on ancestors.
 */
using UnityEngine;

public class ActiveAfter : PlayAfter {

    public bool show = false;
    public AudioClip activeAudio;

    protected override void PlayHandle()
    {
        gameObject.SetActive(show);
        EgoTool.PlayAudio(activeAudio);

        SendMessageUpwards("ActiveHandle", show, SendMessageOptions.DontRequireReceiver);
    }
}
