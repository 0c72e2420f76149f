/*
 * Drives a TweenAlpha on the same object for fades: both directions set the same 1 to 0 alpha
 * range and duration, and only the direction passed to EgoTool.ReplayUITweener differs.
 */
using UnityEngine;

public class CameraFade : MonoBehaviour {

    TweenAlpha tweenAlpha;

    void Start()
    { }

    void Awake () {

        tweenAlpha = GetComponent<TweenAlpha>();
    
    }
    
    void Update () {
	
	}

    public void CameraFadeIn(float time = 1.0f)
    {
        PlayEffect(time, true);
    }
    
    public void CameraFadeOut(float time = 1.0f)
    {
        PlayEffect(time, false);
    }

    private void PlayEffect(float time, bool forward)
    {
        // Without a TweenAlpha, found in Awake, both fades do nothing.
        if (!tweenAlpha)
        {
            return;
        }

        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = time;
        EgoTool.ReplayUITweener(tweenAlpha, forward, forward);
    }
}
