/*
 * Lets the player page through a book. A downward swipe or a tap turns forward, and an upward
 * swipe turns back. Each turn plays its own sound and passes true or false to EgoTool.TurnTriggers
 * for the book's trigger objects.
 */
using UnityEngine;

public class WatchBook : EgoDragInput
{
    #region exports params
    public AudioClip pageDownAudio;
    public AudioClip pageUpAudio;

    public TriggerObject[] triggers;
    #endregion

    #region touch event
    protected override void OnEgoSwipe(Vector2 fingerPos, FingerGestures.SwipeDirection direction, float velocity)
    {
        base.OnEgoSwipe(fingerPos, direction, velocity);

        // Left and right swipes match no case and do nothing.
        switch( direction )
        {
            case FingerGestures.SwipeDirection.Down:
                PageDown();
                break;

            case FingerGestures.SwipeDirection.Up:
                PageUp();
                break;
        }
    }

    protected override void OnTapClick(Vector2 fingerPos, int tapCount)
    {
        base.OnTapClick(fingerPos, tapCount);

        // 按下后只先尝试往下翻
        PageDown();
    }
    #endregion

    #region privates
    private void PageDown()
    {
        // 播放声音
        EgoTool.PlayAudio(pageDownAudio);

        // 翻到下页
        EgoTool.TurnTriggers(triggers, true);
    }

    private void PageUp()
    {
        // 播放声音
        EgoTool.PlayAudio(pageUpAudio);

        // 翻到上页
        EgoTool.TurnTriggers(triggers, false);
    }
    #endregion
}
